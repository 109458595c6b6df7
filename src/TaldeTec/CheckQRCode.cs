using UnityEngine;

namespace TaldeTec
{
    public class CheckQRCode : CheckQRCodeBase
    {
        /// <summary>
        /// The whole object is shown only for administrators, and the flag also hides it again.
        /// </summary>
        public void SetAdministor(bool isAdministor)
        {
            gameObject.SetActive(isAdministor);
        }
    }
}
