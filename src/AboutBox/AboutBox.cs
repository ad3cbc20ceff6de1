/*
 * Fills the dialog's caption and labels from the executing assembly's title, version and
 * description once the designer has built the controls.
 */
using System.Reflection;
using System.Windows.Forms;

namespace AboutBox
{
    /// <summary>
    /// Shows the program's title, version and description, read from the assembly's attributes.
    /// </summary>
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            // This call must come first, because it creates the labels that are filled below.
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            string title = ((AssemblyTitleAttribute)assembly.GetCustomAttribute(typeof(AssemblyTitleAttribute))).Title;
            Text = "About " + title;
            TitleLabel.Text = title;
            VersionLabel.Text = "Version " + assembly.GetName().Version;
            DescriptionLabel.Text = ((AssemblyDescriptionAttribute)assembly.GetCustomAttribute(typeof(AssemblyDescriptionAttribute))).Description;
        }
    }
}
