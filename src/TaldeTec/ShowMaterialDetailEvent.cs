/*
 * Carries an exchange material's type and id as one event's payload.
 */
namespace TaldeTec
{
    public class ShowMaterialDetailEvent
    {
        public ExchangeMaterialType MaterialType { get; set; }
        public int MaterialId { get; set; }
    }
}
