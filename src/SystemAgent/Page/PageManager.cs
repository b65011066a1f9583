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
            Add(new PageSetLcd(EPageId.SET_LCD));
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
