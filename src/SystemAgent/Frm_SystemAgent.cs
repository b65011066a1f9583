/*
 * Builds the agent's 800x600 borderless window, adds every page from PageManager as a hidden child
 * and registers one operation per EOperation. Page Back and Next clicks go to whichever operation
 * is current. An operation's ModeChange makes another operation current and enters it. Its
 * PageChange hides the shown page and lays out the requested one with the owning operation's mode
 * and data. The main menu is entered when the form loads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SystemAgent.Page;

namespace SystemAgent
{
    /// <summary>
    /// The agent's full-screen window: it holds the pages and the operations, makes the operation
    /// of a mode change current and shows the page of a page change.
    /// </summary>
    public class Frm_SystemAgent : Form
    {
        /// <summary>
        /// One operation per mode, filled by Add; a second Add for the same mode would replace the
        /// earlier entry.
        /// </summary>
        private readonly Dictionary<EOperation, OperationBase> m_Operations = new Dictionary<EOperation, OperationBase>();
        /// <summary>
        /// The operation that receives Back and Next; ChangeMode sets it, first when Load enters
        /// MAIN.
        /// </summary>
        private OperationBase m_Operation;
        private EOperation m_eOperation = EOperation.NULL;
        /// <summary>
        /// The page now shown; null until the first page change.
        /// </summary>
        private PageBase m_Page;

        public Frm_SystemAgent()
        {
            Text = "SystemAgent";
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Bounds = new Rectangle(0, 0, 800, 600);

            foreach (PageBase page in PageManager.CreatePages())
            {
                // The handlers read m_Operation at click time, so one pair of handlers serves
                // whichever operation is current.
                page.BackClick += delegate { m_Operation.DoBack(); };
                page.NextClick += delegate { m_Operation.DoNext(); };
                Controls.Add(page);
            }

            Add(EOperation.MAIN, new OperationMain());
            Add(EOperation.INFO, new OperationInfo());
            Add(EOperation.SYSTEM_BACKUP, new OperationSB());
            Add(EOperation.SYSTEM_RESTORE, new OperationSR());
            Add(EOperation.SOFTWARE_REINSTALL, new OperationReInstall());
            Add(EOperation.OCRES_REMOVE, new OperationOCResRemove());
            Add(EOperation.PRDMMIRES_REMOVE, new OperationPrdMMIResRemove());
            Add(EOperation.SET_LCD, new OperationSetLcd());
            Add(EOperation.CALLENO_EAGLE_EYE, new OperationCallenoEagleEye());
            Add(EOperation.AB_RESTORE, new OperationABRestore());

            // Entering MAIN on Load shows the menu once the window exists.
            Load += delegate { ChangeMode(EOperation.MAIN); };
        }

        /// <summary>
        /// The current operation.
        /// </summary>
        public EOperation Operation { get { return m_eOperation; } }

        private void Add(EOperation eOperation, OperationBase operation)
        {
            // ModeChange goes straight to ChangeMode, so the next operation enters while the old
            // one is still inside its fireModeChange call.
            operation.ModeChange += ChangeMode;
            // The lambda captures this operation and its mode, so the page is laid out with the
            // mode of the operation that raised the change.
            operation.PageChange += (pageId, data) => ChangePage(operation, eOperation, pageId, data);
            m_Operations[eOperation] = operation;
        }

        private void ChangeMode(EOperation eOperation)
        {
            OperationBase operation;
            // An unregistered mode, such as NULL, is ignored and the current operation stays.
            if (!m_Operations.TryGetValue(eOperation, out operation)) return;
            m_Operation = operation;
            m_eOperation = eOperation;
            operation.Enter();
        }

        /// <summary>
        /// A page change raised off the UI thread is shown later on it, and only while its
        /// operation is still current.
        /// </summary>
        private void ChangePage(OperationBase operation, EOperation eOperation, EPageId pageId, object[] data)
        {
            // Off the UI thread the call is queued with BeginInvoke. By the time it runs the user
            // may have switched operations, so a change from an operation that is no longer
            // current is dropped. On the UI thread the repeated call passes straight through.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate
                {
                    if (operation == m_Operation) ChangePage(operation, eOperation, pageId, data);
                }));
                return;
            }
            PageBase page = PageManager.GetPage(pageId);
            if (page == null) return;
            // The old page is hidden only when it differs, so a page that changes to itself stays
            // visible; unknown page ids were already ignored above.
            if (m_Page != null && m_Page != page) m_Page.Visible = false;
            m_Page = page;
            page.Visible = true;
            page.BringToFront();
            page.Layout(eOperation, data);
        }
    }
}
