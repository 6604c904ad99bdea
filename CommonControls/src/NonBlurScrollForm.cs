using Telerik.WinControls.UI;

namespace CommonControls
{
    /// <summary>
    /// Common base of the program's docked tool and measurement forms.
    /// </summary>
    public class NonBlurScrollForm : RadForm
    {
    }
}
