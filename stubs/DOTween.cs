// Stand-in for the DOTween plug-in's DOTweenAnimation component: animation is the renderer's part,
// so it plays nothing.
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public void DORestart(bool fromHere = false)
        {
        }

        public void DOPlayBackwards()
        {
        }
    }
}
