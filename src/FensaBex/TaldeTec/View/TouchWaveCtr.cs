/*
 * Drives two expanding touch-wave images. Each image gets its own material copy, so setting
 * _UpdateTime on one wave leaves the other unchanged. The second wave starts mWaveInterval seconds
 * after the first, and each then loops endlessly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View {
    public class TouchWaveCtr : MonoBehaviour {
        [SerializeField]
        private float mWaveInterval = 0.4f;
        [SerializeField, Range(0, 0.5f)]
        private float mWaveRange = 0.5f;
        [SerializeField]
        private float mAddAlpha = 3;
        [SerializeField]
        private float mSingleWaveSpeed = 0.8f;

        [SerializeField]
        private Image[] mWaves;
        [SerializeField]
        private Material mMaterialsPrefab;
        private Material[] mMaterials;

        [SerializeField]
        private float mSpreadTime;

        private void Awake() {
            // Only the first two waves get their own copies, so mWaves needs at least two entries.
            mWaves[0].material = Instantiate(mMaterialsPrefab);
            mWaves[1].material = Instantiate(mMaterialsPrefab);

            foreach (var item in mWaves) {
                item.material.SetFloat("_Range", mWaveRange);
                item.material.SetFloat("_Alpha", mAddAlpha);
                item.material.SetFloat("_Speed", mSingleWaveSpeed);
            }
        }

        private void Start() {
            StartCoroutine(StartWave());
        }

        private IEnumerator StartWave() {
            StartCoroutine(SingleWave(0));
            yield return new WaitForSeconds(mWaveInterval);
            StartCoroutine(SingleWave(1));
        }

        private IEnumerator SingleWave(int index) {
            float time = 0;
            while (time < 1) {
                // time reaches 1 after 1/mSpreadTime seconds, for example 2 s at 0.5. It then
                // resets to 0, so the loop repeats forever, and with mSpreadTime 0 it stays at 0.
                time += Time.deltaTime * mSpreadTime;
                if (time > 1) {
                    time = 0;
                }
                yield return 0;
                // Written after the yield, so each value reaches the shader one frame after it is
                // computed.
                mWaves[index].material.SetFloat("_UpdateTime", time);
            }
        }
    }
}
