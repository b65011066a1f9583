namespace SystemAgent
{
    #region ELcdDpi
    /// <summary>
    /// Enumerate resolution to be use in SetLCD.
    /// </summary>
    public enum ELcdDpi
    {
        /// <summary>
        /// LCD resolution 1024x768.
        /// </summary>
        LCD_1024x768 = 0,

        /// <summary>
        /// LCD resolution 800x600.
        /// </summary>
        LCD_800x600,

        /// <summary>
        /// LCD resolution 800x480.
        /// </summary>
        LCD_800x480,

        /// <summary>
        /// Maximun LCD refresh rate count.
        /// </summary>
        MAX_LCDCOUNT
    }
    #endregion ELcdDpi

    #region EOperation
    /// <summary>
    /// Opration state.
    /// </summary>
    public enum EOperation
    {
        /// <summary>
        /// Undefine state.
        /// </summary>
        NULL = -1,

        /// <summary>
        /// main operation mode.
        /// </summary>
        MAIN = 0,

        /// <summary>
        /// Information mode.
        /// </summary>
        INFO,

        /// <summary>
        /// System backup.
        /// </summary>
        SYSTEM_BACKUP,

        /// <summary>
        /// System restore.
        /// </summary>
        SYSTEM_RESTORE,

        /// <summary>
        /// Opoen copy files to File System mode.
        /// </summary>
        SOFTWARE_INSTALL,

        /// <summary>
        /// Image upgrade.
        /// </summary>
        SOFTWARE_REINSTALL,

        /// <summary>
        /// UpGrade mode.
        /// </summary>
        IMAGE_UPGRADE,

        /// <summary>
        /// Remove OCRes.
        /// </summary>
        OCRES_REMOVE,

        /// <summary>
        /// Remove PRODIMM.
        /// </summary>
        PRDMMIRES_REMOVE,

        /// <summary>
        /// Set LCD.
        /// </summary>
        SET_LCD,

        /// <summary>
        /// Format DiskA.
        /// </summary>
        FORMAT_DISKA,

        /// <summary>
        /// Copy Synwork MCPC to TMPC.
        /// </summary>
        CALLENO_EAGLE_EYE,

        /// <summary>
        /// Ansalate backup.
        /// </summary>
        AB_RESTORE,

        /// <summary>
        /// Maximum value of EOperation.
        /// </summary>
        MAX_OPERATION_MODE
    }
    #endregion EOperation

    #region EPageId
    /// <summary>
    /// Scene.
    /// </summary>
    public enum EPageId
    {
        /// <summary>
        /// Undefine state.
        /// </summary>
        NULL = -1,

        /// <summary>
        /// Main scene.
        /// </summary>
        MAIN = 0,

        /// <summary>
        /// Info scene.
        /// </summary>
        INFO,

        /// <summary>
        /// Select mode scene.
        /// </summary>
        SELECT_BACKUP,

        /// <summary>
        /// Select restore source.
        /// </summary>
        SELECT_RESTORE,

        /// <summary>
        /// Select mode scene.
        /// </summary>
        SELECT_INSTALL,

        /// <summary>
        /// System function scene.
        /// </summary>
        SYSTEM_FUNCTION,

        /// <summary>
        /// Eagle eye scene.
        /// </summary>
        CALLENO_EAGLE_EYE,

        /// <summary>
        /// System backup scene.
        /// </summary>
        SYSTEM_BACKUP,

        /// <summary>
        /// System restore scene.
        /// </summary>
        SYSTEM_RESTORE,

        /// <summary>
        /// Ansalate backup scene.
        /// </summary>
        AB_RESTORE,

        /// <summary>
        /// File Dialog scene.
        /// </summary>
        FILE_DIALOG,

        /// <summary>
        /// Comfirm dialog scene.
        /// </summary>
        CONFIRM,

        /// <summary>
        /// Set LCD scene.
        /// </summary>
        SET_LCD,

        /// <summary>
        /// Format confirm.
        /// </summary>
        FORMAT_CONFIRM,

        /// <summary>
        /// OC flag comfirm. 
        /// </summary>
        DOUBLE_CONFIRM,

        /// <summary>
        /// Finish scene.
        /// </summary>
        FINISH,

        /// <summary>
        /// Maximum value of EPageId.
        /// </summary>
        MAX_PAGEID,

        /// <summary>
        /// Text (result) scene: another name of FINISH.
        /// </summary>
        TEXT = FINISH,

        /// <summary>
        /// Result scene: another name of FINISH.
        /// </summary>
        RESULT = FINISH,

        /// <summary>
        /// Reinstall warning scene: another name of CONFIRM.
        /// </summary>
        REINSTALL_WARNING = CONFIRM
    }
    #endregion EPageId

    #region ESelectBackup
    /// <summary>
    /// System Restore source.
    /// </summary>
    public enum ESelectBackup
    {
        /// <summary>
        /// Back up to Internal.
        /// </summary>
        BACKUP_INTERNAL = 0,

        /// <summary>
        /// Back up to External.
        /// </summary>
        BACKUP_EXTERNAL,

        /// <summary>
        /// Maximum value of ESelectBackup.
        /// </summary>
        MAX_BACKUPSELECT
    }
    #endregion ESelectBackup

    #region ESelectRestore
    /// <summary>
    /// System Restore source.
    /// </summary>
    public enum ESelectRestore
    {
        /// <summary>
        /// Restore from DiskC file.
        /// </summary>
        RESTORE_DISKC = 0,

        /// <summary>
        /// Restore from DiskA file.
        /// </summary>
        RESTORE_DISKA,

        /// <summary>
        /// Restore from Dailog (external) file.
        /// </summary>
        RESTORE_FILE,

        /// <summary>
        /// Reinstall software.
        /// </summary>
        RESTORE_REINSTALLSOFTWARE,

        /// <summary>
        /// Maximum value of ESelectRestore.
        /// </summary>
        MAX_RESTORESELECT
    }
    #endregion ESelectRestore

    #region ESysFunc
    /// <summary>
    /// System Function.
    /// </summary>
    public enum ESysFunc
    {
        /// <summary>
        /// Remove OCRES from kontrol.
        /// </summary>
        RM_OCRES = 0,

        /// <summary>
        /// Remove PRODIMM.
        /// </summary>
        RM_PRDMMIRES,

        /// <summary>
        /// Set LCD resolution.
        /// </summary>
        SET_LCD,

        /// <summary>
        /// Format mainboard.
        /// </summary>
        FORMAT_DISKA,

        /// <summary>
        /// Maximum value of ESysFunc.
        /// </summary>
        MAX_SYSFUNC
    }
    #endregion ESysFunc

    #region EOffNow
    /// <summary>
    /// When the tool install runs.
    /// </summary>
    public enum EOffNow
    {
        /// <summary>
        /// Install the tool after shutdown.
        /// </summary>
        OFF_TOOL_CHECK = 0,

        /// <summary>
        /// Restart and install the tool now.
        /// </summary>
        NOW
    }
    #endregion EOffNow

    #region E_ST_Status
    /// <summary>
    /// ScreenTransfer mode status.
    /// </summary>
    public enum E_ST_Status
    {
        /// <summary>
        /// Unready.
        /// </summary>
        Unready = 0,

        /// <summary>
        /// Preparing.
        /// </summary>
        Preparing = 1,

        /// <summary>
        /// Ready.
        /// </summary>
        Ready = 2,

        /// <summary>
        /// Connected.
        /// </summary>
        Connected = 3
    }
    #endregion E_ST_Status
}
