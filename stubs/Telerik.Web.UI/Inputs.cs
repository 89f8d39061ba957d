// Stand-in for the commercial Telerik.Web.UI control suite, written for this project.
// Text inputs and the button: the System.Web controls with the members the pages use.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadTextBox : TextBox
    {
        public string Skin { get; set; }

        /// <summary>Hint shown while the box is empty.</summary>
        public string EmptyMessage { get; set; }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(EmptyMessage)) writer.AddAttribute("placeholder", EmptyMessage);
            base.AddAttributesToRender(writer);
        }
    }

    /// <summary>A text box for numbers (the pages read and set its Text, or its Value: the number, null when empty).</summary>
    public class RadNumericTextBox : RadTextBox
    {
        public double? Value
        {
            get { double d; return double.TryParse(Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d) ? d : (double?)null; }
            set { Text = value.HasValue ? value.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) : ""; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute("inputmode", "decimal");
            base.AddAttributesToRender(writer);
        }
    }

    public class RadButton : Button
    {
        public string Skin { get; set; }
    }
}
