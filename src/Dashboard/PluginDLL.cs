/*
 * Wraps the Ui0000 user control as a dashboard plugin. The constructor fills an ItemDLLInfo and
 * loads a CommonControl. When that reports success, it creates the UserControlUI from it and
 * publishes it as the panel only if the control says it loaded. Subscribers to SettingChangedEvent
 * are forwarded to the control, and settings export and import are passed straight through to it.
 */
namespace Dashboard
{
    public class PluginDLL : IPlugin
    {
        private ItemDLLInfo _DLLInfo;
        private Ui0000.UserControlUI _Control;
        private event SettingChangedEventHandler _SettingChangedEvent;
        /// <summary>
        /// Custom accessors keep the control's handler in step with the subscriber list. After each
        /// add or remove, under objectLock, the whole combined delegate is handed to the control
        /// again, so removing the last subscriber passes it null.
        /// </summary>
        public event SettingChangedEventHandler SettingChangedEvent
        {
            add
            {
                lock (objectLock)
                {
                    this._SettingChangedEvent += value;
                    if (_Control != null)
                    {
                        this._Control.SetSettingChangedEvent(this._SettingChangedEvent);
                    }
                }
            }
            remove
            {
                lock (objectLock)
                {
                    this._SettingChangedEvent -= value;
                    if (_Control != null)
                    {
                        this._Control.SetSettingChangedEvent(this._SettingChangedEvent);
                    }
                }
            }
        }
        private object objectLock = new object();

        public PluginDLL(string DllFilePath, ref DashboardDateContext GlobalDataContext)
        {
            this._DLLInfo = new ItemDLLInfo();
            this._DLLInfo.DisplayHelpIcon = true;
            this._DLLInfo.HelpLink = Ui0000.Properties.Resources.HelpLink;
            this._DLLInfo.DisplayRestoreButton = false;

            //
            // 必要なカスタムコントロールをロードします
            //
            var commonCtrl = new CommonControl();
            // CommonControl.Load always returns true.
            _DLLInfo.Initialized = commonCtrl.Load(DllFilePath, ref GlobalDataContext);

            if (_DLLInfo.Initialized)
            {
                _DLLInfo.ItemName = commonCtrl.ItemName();
                _Control = new Ui0000.UserControlUI(commonCtrl);
                // DLLInfo.Panel stays unset when the control reports a failed load, while
                // Initialized and ItemName are already filled.
                if (_Control.LoadedSuccess)
                    _DLLInfo.Panel = _Control;
            }
        }

        public ItemDLLInfo DLLInfo
        {
            get { return this._DLLInfo; }
        }

        /// <summary>
        /// Returns true without touching any state, and IsDefault below always returns false.
        /// </summary>
        public bool RestoreDefault()
        {
            return true;
        }

        public bool IsDefault()
        {
            return false;
        }

        /// <summary>
        /// 設定の書出
        /// </summary>
        /// <param name="targetResource">書出先</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool ExportSettings(object targetResource)
        {
            // Uses _Control, which the constructor creates whenever Initialized is true.
            return _Control.ExportSettings(targetResource);
        }

        /// <summary>
        /// 設定の取込
        /// </summary>
        /// <param name="targetResource">取込元</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool ImportSettings(object targetResource)
        {
            return _Control.ImportSettings(targetResource);
        }
    }
}
