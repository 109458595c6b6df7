/*
 * Plain data carriers for explore content. Each class has only public auto-properties with no
 * logic or validation, so any serializer that writes public properties can fill them. Most entries
 * pair an integer Id with an ExploreId. Image, model, audio and icon fields are plain strings, and
 * nothing here loads or checks them.
 */
using UnityEngine;

namespace TaldeTec
{
    //体验过程状态
    public class ExploreStateDto
    {
        public int Id { get; set; }

        /// <summary>
        /// IsComplete defaults to false, so a state built without this value reads as unfinished.
        /// </summary>
        public bool IsComplete { get; set; }

    }

    //体验角色展示
    public class ExploreRoleDisplayDto
    {
        public int ExploreId { get; set; }
        /// <summary>
        /// IsHave defaults to false when the source leaves it out.
        /// </summary>
        public bool IsHave { get; set; }
    }

    public class ExploreRoleDto
    {
        public int Id { get; set; }
        public int ExploreId { get; set; }
        public string Name { get; set; }
        public string ImageName { get; set; }
        public string ModelName { get; set; }
        public string Introduction { get; set; }
        public string Access { get; set; }
        public string Tag { get; set; }
        public string Tip { get; set; }
        /// <summary>
        /// BriDate stays a string, so no date parsing or format check happens here.
        /// </summary>
        public string BriDate { get; set; }
        public string AppearanceAnination { get; set; }
        public string DialogBG { get; set; }
    }

    public class ExploreRoleDialogDto
    {
        public int Id { get; set; }
        public int ExploreId { get; set; }
        public int RoleId { get; set; }
        public string IconName { get; set; }
        public string Content { get; set; }
        public string BoyImage { get; set; }
        public string GirlImage { get; set; }
    }

    public class ExploreQuetionDto
    {
        public int Id { get; set; }
        public string Question { get; set; }
        public string OptionA { get; set; }
        public string OptionB { get; set; }
        public string OptionC { get; set; }
        public string OptionD { get; set; }
        public string Explain { get; set; }
    }

    //体验录音
    public class ExploreTapeDto
    {
        public int Id { get; set; }
        public int ExploreId { get; set; }
        public string Name { get; set; }
        public string Audio { get; set; }
    }
    //经典历史
    public class ExploreHistoryDto
    {
        public int Id { get; set; }
        public int ExploreId { get; set; }
        public string Name { get; set; }
        public string IconName { get; set; }
        /// <summary>
        /// Star is a bare int with no range check.
        /// </summary>
        public int Star { get; set; }

        public string Content { get; set; }
    }
}
