/*
 * Carries only the numeric identifier of an exchange.
 */
namespace TaldeTec
{
    public  class ExchangeDto {
        public int Id { get; set; }
    }
}
