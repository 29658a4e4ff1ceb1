using System;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new install in a new app run, and reads what the game printed.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Engine.Reset();
        MainMenu.isFirstHomeEntered = MainMenu.isFirstGarageEntered = MainMenu.isFirstLevelsEntered = false;
        LevelManager.isFromPlayMenu = false;
        Console.SetOut(output);
    }

    protected static T Find<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }
}
