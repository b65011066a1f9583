using System.Collections.Generic;

namespace SystemAgent.Page
{
    /// <summary>
    /// The one instance of each page of the window.
    /// </summary>
    public static class PageManager
    {
        private static Dictionary<EPageId, PageBase> m_Pages = new Dictionary<EPageId, PageBase>();

        /// <summary>
        /// Creates the pages anew for a new window.
        /// </summary>
        public static IEnumerable<PageBase> CreatePages()
        {
            m_Pages = new Dictionary<EPageId, PageBase>();
            Add(new PageMain(EPageId.MAIN));
            Add(new PageInfo(EPageId.INFO));
            Add(new PageSB(EPageId.SYSTEM_BACKUP));
            Add(new PageSR(EPageId.SYSTEM_RESTORE));
            Add(new PageABRestore(EPageId.AB_RESTORE));
            Add(new PageFileDialog(EPageId.FILE_DIALOG));
            Add(new PageConfirm(EPageId.CONFIRM));
            Add(new PageSetLcd(EPageId.SET_LCD));
            Add(new PageCallenoEagleEye(EPageId.CALLENO_EAGLE_EYE));
            Add(new PageFinish(EPageId.FINISH));
            return m_Pages.Values;
        }

        private static void Add(PageBase page)
        {
            page.InitializeComponent();
            m_Pages[page.PageId] = page;
        }

        /// <summary>
        /// The page of pageId; null for an id without a page.
        /// </summary>
        public static PageBase GetPage(EPageId pageId)
        {
            PageBase page;
            return m_Pages.TryGetValue(pageId, out page) ? page : null;
        }
    }
}
