/*
 * Forwards Unity's collision enter, stay and exit messages on this object to three string
 * callbacks, passing the other collider's name. Nothing fires until EnableCollsion is set true.
 * When collisionName is set, only a collider with exactly that name triggers them; when it is null
 * or empty, every collider does.
 */
using UnityEngine;

namespace FensaBex.Common
{
    public class CollisionObject : MonoBehaviour
    {
        /// <summary>
        /// Matched exactly and case-sensitively against the other collider's name; null or empty
        /// means no filter.
        /// </summary>
        public string collisionName;

        #region 碰撞回调

        public Delegates.NotifierString EnterCallBack;
        public Delegates.NotifierString StayCallBack;
        public Delegates.NotifierString ExitCallBack;

        #endregion

        /// <summary>
        /// Starts false, so all three handlers return at once until a caller enables it.
        /// </summary>
        private bool enableCollsion;
        public bool EnableCollsion
        {
            get { return enableCollsion; }
            set { enableCollsion = value; }
        }

        void Start()
        {
        }

        bool hasCollsion()
        {
            return !string.IsNullOrEmpty(collisionName);
        }

        /// <summary>
        /// Runs on the first contact; the same gate, name filter and null check repeat in the exit
        /// and stay handlers.
        /// </summary>
        void OnCollisionEnter(Collision collision)
        {
            if (!enableCollsion) return;

            if (hasCollsion())
            {
                if (collision.collider.name == collisionName && EnterCallBack != null)
                {
                    EnterCallBack(collision.collider.name);
                }
            }
            else
            {
                if (EnterCallBack != null)
                {
                    EnterCallBack(collision.collider.name);
                }
            }
        }

        void OnCollisionExit(Collision collision)
        {
            if (!enableCollsion) return;

            if (hasCollsion())
            {
                if (collision.collider.name == collisionName && ExitCallBack != null)
                {
                    ExitCallBack(collision.collider.name);
                }
            }
            else
            {
                if (ExitCallBack != null)
                {
                    ExitCallBack(collision.collider.name);
                }
            }
        }

        /// <summary>
        /// Unity calls this on every physics step while contact lasts, so StayCallBack can fire
        /// many times for one touch.
        /// </summary>
        void OnCollisionStay(Collision collision)
        {
            if (!enableCollsion) return;


            if (hasCollsion())
            {
                if (collision.collider.name == collisionName && StayCallBack != null)
                {
                    StayCallBack(collision.collider.name);
                }
            }
            else
            {
                if (StayCallBack != null)
                {
                    StayCallBack(collision.collider.name);
                }
            }
        }
    }
}
