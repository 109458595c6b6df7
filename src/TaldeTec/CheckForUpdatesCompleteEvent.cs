/*
 * Event type with no members; only its type carries meaning to subscribers.
 */
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.Models;

namespace TaldeTec
{
    public class CheckForUpdatesCompleteEvent  
    {
        
    }
}
