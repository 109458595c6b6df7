/*
 * Empty view component bound through its base to a ScenicSpotTicketViewModel.
 */
using UnityEngine;
using uFrame.MVVM;
using UniRx;

namespace TaldeTec
{
    public class DrawTicketItem : DrawTicketItemBase
    {
    }
}
