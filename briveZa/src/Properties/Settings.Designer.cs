namespace briveZa.Properties
{
    /// <summary>
    /// Settings.settings のユーザー設定(ウィンドウの位置と大きさ、一覧の列幅など)
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ExecWindowMode
        {
            get { return ((int)(this["ExecWindowMode"])); }
            set { this["ExecWindowMode"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExecWindowDocking
        {
            get { return ((bool)(this["ExecWindowDocking"])); }
            set { this["ExecWindowDocking"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public System.Drawing.Point ExecWindowPosition
        {
            get { return ((System.Drawing.Point)(this["ExecWindowPosition"])); }
            set { this["ExecWindowPosition"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public System.Drawing.Size ExecWindowSize
        {
            get { return ((System.Drawing.Size)(this["ExecWindowSize"])); }
            set { this["ExecWindowSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public System.Drawing.Point ExecToolWindowPosition
        {
            get { return ((System.Drawing.Point)(this["ExecToolWindowPosition"])); }
            set { this["ExecToolWindowPosition"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public System.Drawing.Size ExecToolWindowSize
        {
            get { return ((System.Drawing.Size)(this["ExecToolWindowSize"])); }
            set { this["ExecToolWindowSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("18")]
        public int ExecWindowScaleIndex
        {
            get { return ((int)(this["ExecWindowScaleIndex"])); }
            set { this["ExecWindowScaleIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Fit")]
        public string ExecWindowScaleText
        {
            get { return ((string)(this["ExecWindowScaleText"])); }
            set { this["ExecWindowScaleText"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int LabelerWindowMode
        {
            get { return ((int)(this["LabelerWindowMode"])); }
            set { this["LabelerWindowMode"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public System.Drawing.Point LabelerWindowPosition
        {
            get { return ((System.Drawing.Point)(this["LabelerWindowPosition"])); }
            set { this["LabelerWindowPosition"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public System.Drawing.Size LabelerWindowSize
        {
            get { return ((System.Drawing.Size)(this["LabelerWindowSize"])); }
            set { this["LabelerWindowSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public System.Drawing.Point LabelerListPosition
        {
            get { return ((System.Drawing.Point)(this["LabelerListPosition"])); }
            set { this["LabelerListPosition"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public System.Drawing.Size LabelerListSize
        {
            get { return ((System.Drawing.Size)(this["LabelerListSize"])); }
            set { this["LabelerListSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public System.Drawing.Point LabelerToolPosition
        {
            get { return ((System.Drawing.Point)(this["LabelerToolPosition"])); }
            set { this["LabelerToolPosition"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public System.Drawing.Size LabelerToolSize
        {
            get { return ((System.Drawing.Size)(this["LabelerToolSize"])); }
            set { this["LabelerToolSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AreaListCulumnSize
        {
            get { return ((string)(this["AreaListCulumnSize"])); }
            set { this["AreaListCulumnSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AreaListSRCulumnSize
        {
            get { return ((string)(this["AreaListSRCulumnSize"])); }
            set { this["AreaListSRCulumnSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AreaList2CulumnSize
        {
            get { return ((string)(this["AreaList2CulumnSize"])); }
            set { this["AreaList2CulumnSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WindowState_Area_G_AT
        {
            get { return ((string)(this["WindowState_Area_G_AT"])); }
            set { this["WindowState_Area_G_AT"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WindowState_Area_G_MA
        {
            get { return ((string)(this["WindowState_Area_G_MA"])); }
            set { this["WindowState_Area_G_MA"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WindowState_Area_T_AT
        {
            get { return ((string)(this["WindowState_Area_T_AT"])); }
            set { this["WindowState_Area_T_AT"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WindowState_Area_T_MA
        {
            get { return ((string)(this["WindowState_Area_T_MA"])); }
            set { this["WindowState_Area_T_MA"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WindowState_Area_SP
        {
            get { return ((string)(this["WindowState_Area_SP"])); }
            set { this["WindowState_Area_SP"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WindowState_Area_QT
        {
            get { return ((string)(this["WindowState_Area_QT"])); }
            set { this["WindowState_Area_QT"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WindowState_Area_FR
        {
            get { return ((string)(this["WindowState_Area_FR"])); }
            set { this["WindowState_Area_FR"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WindowState_Area_FR_G
        {
            get { return ((string)(this["WindowState_Area_FR_G"])); }
            set { this["WindowState_Area_FR_G"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WindowState_Form_LS
        {
            get { return ((string)(this["WindowState_Form_LS"])); }
            set { this["WindowState_Form_LS"] = value; }
        }
    }
}
