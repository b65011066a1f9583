using System;
using System.Linq;
using System.Windows.Forms;
using SystemAgent.Page;
using Xunit;

namespace SystemAgent.Tests
{
    /// <summary>
    /// The main window as Main creates it, on the sample controller; the tests press its buttons.
    /// </summary>
    public abstract class Window : Controller, IDisposable
    {
        protected readonly Frm_SystemAgent Form = new Frm_SystemAgent();

        protected Window()
        {
            Form.Show();
        }

        public void Dispose()
        {
            Form.Dispose();
        }

        protected PageBase Page
        {
            get { return Form.Controls.OfType<PageBase>().Single(p => p.Visible); }
        }

        /// <summary>
        /// All the texts that the current page shows.
        /// </summary>
        protected string Shown
        {
            get { return string.Join("\n", Page.Controls.OfType<Control>().Where(c => !(c is Button)).Select(c => c.Text)); }
        }

        protected void Back() { Page.Controls.OfType<Button>().First().PerformClick(); }

        protected void Next() { Page.Controls.OfType<Button>().ElementAt(1).PerformClick(); }

        protected string NextCaption { get { return Page.Controls.OfType<Button>().ElementAt(1).Text; } }

        protected void Check(string caption)
        {
            Page.Controls.OfType<RadioButton>().Single(r => r.Text.Contains(caption)).Checked = true;
        }

        /// <summary>
        /// Clears the choice that the page's focus made (Mono checks a radio button that gets it).
        /// </summary>
        protected void UncheckAll()
        {
            foreach (RadioButton r in Page.Controls.OfType<RadioButton>()) r.Checked = false;
        }

        protected bool Enabled(string caption)
        {
            return Page.Controls.OfType<RadioButton>().Single(r => r.Text.Contains(caption)).Enabled;
        }

        /// <summary>
        /// Opens an operation from the main menu.
        /// </summary>
        protected void Open(string caption)
        {
            Assert.Equal(EOperation.MAIN, Form.Operation);
            Check(caption);
            Next();
        }

        /// <summary>
        /// Lets the window handle what was posted to it.
        /// </summary>
        protected void Pump()
        {
            Application.DoEvents();
        }
    }
}
