/*
 * Message class holding a single integer ItemId and nothing else.
 */
namespace TaldeTec
{
    public class ExchangeAwardResutlEvent
    {
        public int ItemId { get; set; }
    }
}
