/*
 * Event carrying a topPlane integer; it adds nothing to SwitchTopEventBase, which does the JSON
 * conversion.
 */
using uFrame.Conditions;
using uFrame.Payloads;
using uFrame.Systems.ServiceAggregation.Messages;
using uFrame.Json;
using uFrame.MVVM.Services;
using uFrame.Serialization;

using TaldeTec;
using uFrame.Serialization.Serializers;
namespace TaldeTec
{
    public class SwitchTopEvent : SwitchTopEventBase
    {
    }
}
