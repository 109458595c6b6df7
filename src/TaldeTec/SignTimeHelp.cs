/*
 * Fills numbered sign-in rows. Init collects, by name, six rows of per-character date Texts and
 * six id Texts. SetSign(n) writes today's date and the user name into row n and shows that row's
 * marker. Reset hides every marker. Init must run before SetSign, and n indexes all three lists
 * from zero.
 */
namespace TaldeTec
{
    using System;
    using System.Collections.Generic;
    using FensaBex.TaldeTec.View;
    using UnityEngine;
    using UnityEngine.UI;

    public class SignTimeHelp : MonoBehaviour
    {
        /// <summary>
        /// Row n holds the Text children of "Day(n+1)", in the order GetComponentsInChildren
        /// returns them.
        /// </summary>
        List<Text[]> _signTextDays = new List<Text[]>();
        List<Text> _idTexts = new List<Text>();

        public GameObject[] SignTexts;

        private PersonalInfoService _personalInfoService;

        public void Init()
        {
            var refs = GetComponent<GameObjectRef>();
            _personalInfoService = uFrame.Kernel.uFrameKernel.Container.Resolve<PersonalInfoService>();

            var day1 = refs["Day1"].GetComponentsInChildren<Text>();
            var day2 = refs["Day2"].GetComponentsInChildren<Text>();
            var day3 = refs["Day3"].GetComponentsInChildren<Text>();
            var day4 = refs["Day4"].GetComponentsInChildren<Text>();
            var day5 = refs["Day5"].GetComponentsInChildren<Text>();
            var day6 = refs["Day6"].GetComponentsInChildren<Text>();

            _signTextDays.Add(day1);
            _signTextDays.Add(day2);
            _signTextDays.Add(day3);
            _signTextDays.Add(day4);
            _signTextDays.Add(day5);
            _signTextDays.Add(day6);

            var id1 = refs["Id1"].GetComponent<Text>();
            var id2 = refs["Id2"].GetComponent<Text>();
            var id3 = refs["Id3"].GetComponent<Text>();
            var id4 = refs["Id4"].GetComponent<Text>();
            var id5 = refs["Id5"].GetComponent<Text>();
            var id6 = refs["Id6"].GetComponent<Text>();

            _idTexts.Add(id1);
            _idTexts.Add(id2);
            _idTexts.Add(id3);
            _idTexts.Add(id4);
            _idTexts.Add(id5);
            _idTexts.Add(id6);
        }

        public void SetSign(int n)
        {
            // GetUserId is async void, so the id text fills in after SetSign returns, once the
            // service answers. The date and the marker are set right away.
            GetUserId(n);
            GetTime(n);
            SignTexts[n].SetActive(true);
        }

        private async void GetUserId(int n)
        {
            var requestNumber = await _personalInfoService.GetUserName();
            _idTexts[n].text = requestNumber;
        }

        private void GetTime(int n)
        {
            var date = DateTime.Now.Year + "年" + DateTime.Now.Month + "月" + DateTime.Now.Day + "日";
            // Clears every Text in the row first, so none keeps a character from an earlier,
            // longer date.
            foreach (var item in _signTextDays[n])
            {
                item.text = "";
            }
            // One character goes into each Text. A four-digit year, a one-digit month and day, and
            // the three unit characters give 4+1+1+1+1+1 = 9 Texts filled.
            for (int i = 0; i < date.Length; i++)
            {
                _signTextDays[n][i].text = date[i].ToString();
            }
        }

        public void Reset()
        {
            foreach (var item in SignTexts)
            {
                item.SetActive(false);
            }
        }
    }
}
