/*
 * A comment on a route: the route id, the author's id and name, the text and the time.
 */
using System;

namespace TaldeTecApi.DTO
{
    public class RouteCommentDto
    {
        public int RouteId { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string Content { get; set; }
        public DateTime DateTime { get; set; }
    }
}
