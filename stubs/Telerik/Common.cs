// Stand-in for Telerik UI for WinForms (not to be had here): shared enums, event arguments and delegates,
// and the namespaces the code names only in `using` lines.
using System;
using System.ComponentModel;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls
{
    public enum ElementVisibility
    {
        Visible = 0,
        Hidden = 1,
        Collapsed = 2,
    }

    public enum RadAutoSizeMode
    {
        Auto = 0,
        FitToAvailableSize = 1,
        WrapAroundChildren = 2,
    }

    [Flags]
    public enum ChildrenListOptions
    {
        Normal = 0,
        ZOrdered = 1,
        ReverseOrder = 2,
        IncludeCollapsed = 4,
        IncludeOnlyVisible = 8,
    }

    public enum RadEasingType
    {
        Default = 0,
        Linear = 1,
        InQuad = 2,
        OutQuad = 3,
        InOutQuad = 4,
    }

    [Flags]
    public enum ValueResetFlags
    {
        None = 0,
        Local = 1,
        DefaultValueOverride = 2,
        Animation = 4,
        Style = 8,
        Inherited = 16,
        Binding = 32,
        TwoWayBindingLocal = 64,
        All = Local | DefaultValueOverride | Animation | Style | Inherited | Binding | TwoWayBindingLocal,
    }

    public class ThemeChangedEventArgs : EventArgs
    {
        public ThemeChangedEventArgs(string themeName)
        {
            ThemeName = themeName;
        }

        public string ThemeName { get; private set; }
    }

    public delegate void ThemeChangedHandler(object sender, ThemeChangedEventArgs args);

    public class ToolTipTextNeededEventArgs : EventArgs
    {
        public ToolTipTextNeededEventArgs(string toolTipText)
        {
            ToolTipText = toolTipText;
        }

        public string ToolTipText { get; set; }
    }

    public delegate void ToolTipTextNeededEventHandler(object sender, ToolTipTextNeededEventArgs e);

    public class ZoomGestureEventArgs : EventArgs
    {
        public ZoomGestureEventArgs(double zoom, System.Drawing.Point center)
        {
            Zoom = zoom;
            Center = center;
        }

        public double Zoom { get; private set; }
        public System.Drawing.Point Center { get; private set; }
    }

    public delegate void ZoomGestureEventHandler(object sender, ZoomGestureEventArgs e);
}

namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState
    {
        Off = 0,
        On = 1,
        Indeterminate = 2,
    }

    public enum ImageScaling
    {
        None = 0,
        SizeToFit = 1,
    }

    public enum SortStyle
    {
        None = 0,
        Ascending = 1,
        Descending = 2,
    }
}

namespace Telerik.WinControls.UI
{
    public enum SizingMode
    {
        None = 0,
        RightBottom = 1,
        UpDown = 2,
        UpDownAndRightBottom = 3,
    }

    public enum RadStatusBarLayoutStyle
    {
        Stack = 0,
        Overflow = 1,
    }

    public enum TrackBarLabelStyle
    {
        TopLeft = 0,
        BottomRight = 1,
        Both = 2,
    }

    public enum TrackBarSnapModes
    {
        None = 0,
        SnapToTicks = 1,
    }

    public class CommandTabEventArgs : EventArgs
    {
        public CommandTabEventArgs(RadItem commandTab)
        {
            CommandTab = commandTab;
        }

        public RadItem CommandTab { get; private set; }
    }

    public delegate void CommandTabEventHandler(object sender, CommandTabEventArgs args);

    public class LabelFormattingEventArgs : EventArgs
    {
        public LabelFormattingEventArgs(TrackBarLabelElement labelElement)
        {
            LabelElement = labelElement;
        }

        public TrackBarLabelElement LabelElement { get; private set; }
    }

    public delegate void LabelFormattingEventHandler(object sender, LabelFormattingEventArgs e);

    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(ToggleState toggleState)
        {
            ToggleState = toggleState;
        }

        public ToggleState ToggleState { get; private set; }
    }

    public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs args);

    public class ValueChangingEventArgs : CancelEventArgs
    {
        public ValueChangingEventArgs(object newValue, object oldValue)
        {
            NewValue = newValue;
            OldValue = oldValue;
        }

        public object NewValue { get; private set; }
        public object OldValue { get; private set; }
    }

    public delegate void ValueChangingEventHandler(object sender, ValueChangingEventArgs e);

    public class RadPopupClosedEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the WinForms ToolStripDropDownCloseReason, whereas Telerik's popup-closed
        /// arguments carry its own RadPopupCloseReason.
        /// </summary>
        public RadPopupClosedEventArgs(System.Windows.Forms.ToolStripDropDownCloseReason closeReason)
        {
            CloseReason = closeReason;
        }

        public System.Windows.Forms.ToolStripDropDownCloseReason CloseReason { get; private set; }
    }

    public delegate void RadPopupClosedEventHandler(object sender, RadPopupClosedEventArgs args);

    public class RadStatusBarClickEventArgs : EventArgs
    {
        public RadStatusBarClickEventArgs(RadElement clickedElement, System.Windows.Forms.MouseEventArgs args)
        {
            ClickedElement = clickedElement;
            MouseArgs = args;
        }

        public RadElement ClickedElement { get; private set; }
        public System.Windows.Forms.MouseEventArgs MouseArgs { get; private set; }
    }

    public class VisualItemFormattingEventArgs : EventArgs
    {
        public VisualItemFormattingEventArgs(RadElement visualItem)
        {
            VisualItem = visualItem;
        }

        public RadElement VisualItem { get; private set; }
    }

    public delegate void VisualListItemFormattingEventHandler(object sender, VisualItemFormattingEventArgs args);

    public class ListViewItemEventArgs : EventArgs
    {
        public ListViewItemEventArgs(ListViewDataItem item)
        {
            Item = item;
        }

        public ListViewDataItem Item { get; private set; }
    }

    public class ListViewItemChangingEventArgs : CancelEventArgs
    {
        public ListViewItemChangingEventArgs(ListViewDataItem oldItem, ListViewDataItem newItem)
        {
            OldItem = oldItem;
            NewItem = newItem;
        }

        public ListViewDataItem OldItem { get; private set; }
        public ListViewDataItem NewItem { get; private set; }
    }

    public class ListViewItemCreatingEventArgs : EventArgs
    {
        public ListViewItemCreatingEventArgs(ListViewDataItem item)
        {
            Item = item;
        }

        public ListViewDataItem Item { get; set; }
    }
}

namespace Telerik.WinControls.UI.Data
{
    public class PositionChangedEventArgs : EventArgs
    {
        public PositionChangedEventArgs(int position)
        {
            Position = position;
        }

        public int Position { get; private set; }
    }

    public delegate void PositionChangedEventHandler(object sender, PositionChangedEventArgs e);
}

// Namespaces the code names only in `using` lines.
namespace Telerik.WinControls.Data { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.Themes { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.Styles { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.RichTextEditor { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.RichTextBoxUI { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.Keyboard { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.Decorators { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.Localization { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.RichTextEditor { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.RichTextEditor.UI { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.RichTextEditor.Commands { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.Export { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.Commands { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.Commands.Preview { internal static class NamespaceMarker { } }
