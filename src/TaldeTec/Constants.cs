using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// 常量 ，表示不经常改的固定数据
    /// </summary>
    public class  Constants
    {
        // 请求验证码时间间隔
        public const float RequestCodeInterval = 60f;
        // 密码最少 6 位
        public const int LeastPasswordLenth = 6;
        // 密码最多 18 位
        public const int MostPasswordLenth = 18;
    }
}
