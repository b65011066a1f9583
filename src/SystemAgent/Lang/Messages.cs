/*
 * Static bilingual prompt strings, each telling the user to press Enter to proceed; they are
 * assignable fields, not constants.
 */
namespace SystemAgent.Lang
{
    public class Messages
    {
        //PageAdjustTOUCHPANEL
        public static string ProfileInfo = "輸入文字完成後，按Enter鍵執行\n(Press Enter to proceed after text edit)";
        public static string CntAFG = "AFG: 按Enter鍵執行\n(Press Enter to proceed )";
        public static string CntLMS = "LMS: 按Enter鍵執行\n(Press Enter to proceed )";
        public static string CntLANGUAGE = "LANGUAGEType: 按Enter鍵執行\n(Press Enter to proceed )";
    }
}
