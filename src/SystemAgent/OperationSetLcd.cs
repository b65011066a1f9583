/*
 * An LCD resolution flow. Enter shows the selection page. Next maps the selected ELcdDpi to a
 * platform resolution, applies it with Platform.SetLcdResolution and shows a bilingual outcome on
 * the result page. Next on the last page returns to the main operation. Back acts only on the
 * first page.
 */
using SystemAgent.Page;
using Calleno.MMICommon;
using PlatformEnum = Calleno.MMICommon.PlatformEnum;
using Calleno.MMICommon.PlatformApiEnum;

namespace SystemAgent
{
    public class OperationSetLcd : OperationBase
    {
        PageSetLcd m_PageSetLcd;
        PageFinish m_PageFinish;
        public OperationSetLcd()
        {
            m_Operation = EOperation.SET_LCD;
            m_PageSetLcd = (PageSetLcd)PageManager.GetPage(EPageId.SET_LCD);
            m_PageFinish = (PageFinish)PageManager.GetPage(EPageId.FINISH);
            m_FirstPageId = EPageId.SET_LCD;
            m_LastPageId = EPageId.FINISH;
            m_NextOperation = EOperation.MAIN;
        }

        public override void Enter()
        {
            m_bProcessSuccess = false;
            firePageChange(m_FirstPageId, new object[] { true });
        }

        public override void DoNext()
        {
            if (isLastPage())
            {
                fireModeChange(m_NextOperation);
                return;
            }

            //執行變更
            if (m_PageSetLcd != null)
            {
                // Starts as NotSupport, so when no radio is checked (SelectLcdDpi returns
                // MAX_LCDCOUNT) no case matches and the not-supported message is shown.
                PAPI_LcdResResult SetRes = PAPI_LcdResResult.NotSupport;
                string szShowTxt = "";

                switch (m_PageSetLcd.SelectLcdDpi)
                {
                    case ELcdDpi.LCD_1024x768:
                        SetRes = Platform.SetLcdResolution(PlatformEnum.ScrResolution.E1024x768);
                        break;
                    case ELcdDpi.LCD_800x600:
                        SetRes = Platform.SetLcdResolution(PlatformEnum.ScrResolution.E800x600);
                        break;
                    case ELcdDpi.LCD_800x480:
                        SetRes = Platform.SetLcdResolution(PlatformEnum.ScrResolution.E800x480);
                        break;
                }

                // A result value not listed below leaves szShowTxt empty, so the result page is
                // blank.
                switch (SetRes)
                {
                    case PAPI_LcdResResult.Success:
                        szShowTxt = "設定成功, 重開機後生效(Setting success, please reboot to confirm.)";
                        break;
                    case PAPI_LcdResResult.NotSupport:
                        szShowTxt = "設定失敗, 請使用最新映像檔版本或需要回原廠重刷處理(Setting error, please update image, or need re-flash bootloader.)";
                        break;
                    case PAPI_LcdResResult.ReadWriteFail:
                        szShowTxt = "設定失敗, 請重試或需要回原廠重刷處理(Setting error, please re-try, or need re-flash bootloader.)";
                        break;
                }

                firePageChange(EPageId.RESULT, new string[] { szShowTxt });
                // m_bProcessSuccess is not updated here and keeps the false set by Enter.
                return;
            }
        }

        public override void DoBack()
        {
            // Back is ignored on every page except the first.
            if (isFirstPage())
            {
                fireModeChange(m_NextOperation);
            }
        }
    }
}
