/*
 * Shows a prompt whose image alternates between two textures until Next is pressed, then enters
 * the AR scene with the data stored by SetARInteraction. Init also starts an asynchronous call
 * that marks the user as no longer on a first AR interaction. That call's result is only printed.
 */
using System.Collections;
using System.Collections.Generic;
using FensaBex.Common;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View {
    public class LandscapeGui : BaseGui {

        public Texture2D mAcross;
        public Texture2D mVertical;
        private Image mImage;

        private string mInteraction;

        private int mPlaceGrade;

        private int mPlaceId;

        private string mPlaceName;

        public override void Init() {
            GameObjectRef gui = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(gui["Next"]).OnClick += Next_OnClick;
            mImage = gui["Image"].GetComponent<Image>();
            ChangeFirstAR();
            // Started by name so that Next_OnClick can stop it with StopCoroutine of the same
            // name.
            StartCoroutine("GetAnimation");
        }
        /// <summary>
        /// 设置ar 互动数据
        /// </summary>
        public void SetARInteraction(string interaction, int placeGrade, int placeId, string placeName) {
            mInteraction = interaction;
            mPlaceGrade = placeGrade;
            mPlaceId = placeId;
            mPlaceName = placeName;
        }

        private void Next_OnClick(GameObject obj) {
            // Next does nothing until SetARInteraction has supplied a non-null interaction.
            if (mInteraction == null) {
                return;
            }
            StopCoroutine("GetAnimation");
            GuiManager.Instance.Close(this);
            LoadToARSceneService.Instance.ToArScene(mInteraction, mPlaceGrade, mPlaceId,mPlaceName);
        }

        private IEnumerator GetAnimation() {
            while (true) {
                // The vertical texture shows for 0.5 s and the across texture for 1 s, repeating
                // until stopped.
                UnityUtils.ChangeImageSprite(mImage, mVertical);
                yield return new WaitForSeconds(0.5f);
                UnityUtils.ChangeImageSprite(mImage, mAcross);
                yield return new WaitForSeconds(1f);
            }
        }

        private async void ChangeFirstAR() {
            if (await UserService.Instance.NotFirstAR()) {
                print("修改不是第一次AR互动成功");
            }
            else {
                print("修改不是第一次AR互动失败");

            }
        }
    }
}
