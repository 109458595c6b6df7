/*
 * A comment: its author's id and name, the CommentType and TypeId it is filed under, its text, its
 * time and its like count.
 */
using System;
using TaldeTec;

namespace TaldeTecApi.DTO
{
    public class CommentDto
    {
        public int UserId { get; set; }
        public string UserName { get; set; }
        public CommentType CommentType { get; set; }
        public int TypeId { get; set; }
        public string Content { get; set; }
        public DateTime DateTime { get; set; }
        public int LikeNums { get; set; }
    }
}
