/*
 * Award item view component that adds nothing beyond what AwardItemBase supplies.
 */
using UnityEngine;

namespace TaldeTec
{
    public class AwardItem : AwardItemBase
    {
    }
}
