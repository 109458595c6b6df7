// Replaces uFrame's part Attributes: the event title and the inspector groups of generated views.
using System;

namespace uFrame.Attributes
{
    public class uFrameEvent : Attribute
    {
        public uFrameEvent(string title) { Title = title; }
        public string Title { get; }
    }
}

namespace uFrame.MVVM.Attributes
{
    public class UFGroup : Attribute
    {
        public UFGroup(string name) { Name = name; }
        public string Name { get; }
    }

    public class UFToggleGroup : Attribute
    {
        public UFToggleGroup(string name) { Name = name; }
        public string Name { get; }
    }
}
