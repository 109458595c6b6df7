/*
 * Marks a place item as complete or not by switching two serialized child objects, which always
 * take opposite active states.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using uFrame.MVVM;
using UniRx;

namespace TaldeTec
{
    public class CompleteLabel : CompleteLabelBase
    {
        [SerializeField] private GameObject mComplete;
        [SerializeField] private GameObject mUnComplete;
        public void SetComplete(bool isComplete)
        {
            mComplete.SetActive(isComplete);
            mUnComplete.SetActive(!isComplete);
        }
    }
}
