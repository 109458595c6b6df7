/*
 * Grade record view that logs its Empty placeholder object and sets whether it is active.
 */
using UnityEngine;

namespace TaldeTec
{
    public class GradeRecord : GradeRecordBase
    {
        public GameObject Empty;
        public void ShowEmpty(bool isAction)
        {
            Debug.Log(Empty);
            Empty.SetActive(isAction);
        }
    }

}
