// Replaces uFrame's part Attributes: the event title and the inspector groups of generated views.
using System;

namespace uFrame.Attributes
{
    public class uFrameEvent : Attribute
    {
        public uFrameEvent(string title) { }
    }
}

namespace uFrame.MVVM.Attributes
{
    public class UFGroup : Attribute
    {
        public UFGroup(string name) { }
    }

    public class UFToggleGroup : Attribute
    {
        public UFToggleGroup(string name) { }
    }
}
