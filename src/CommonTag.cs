/*
 * Provides the settings shared by change-detection tags (enable flag, name, common memory address
 * and delay time) plus the runtime delay countdown fields. Each setter consults IsLinkStateError,
 * which combines the per-tag m_bCheckLink flag with Global.m_FLnetDll.IsLinkIn, so a LinkIn error
 * is raised only while checking is on and the node is linked in. StartDelay, StopDelay, IsDelay
 * and ResetData manage m_bDelay and m_nRestTime, and derived tags extend ResetData with their own
 * sampled values. Global holds the static control and DLL objects that these classes use.
 */
using System;
using System.ComponentModel;

namespace DALMEZA.FLnetCtrl
//**************************************************************************************
    //* 変化検出(汎用)クラス
    //**************************************************************************************
{
    #region CommonTagクラスのコンバータクラス
    internal class CommonTagConverter : TypeConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // One sort order serves both tag types; names that a given type lacks, such as Bit on
            // Common2Tag, do not appear in its list.
            return TypeDescriptor.GetProperties(value, attributes, true).Sort(new string[] {"Enabled", "TagName", "Trigger", "Address", "Bit", "Threshold", "DelayTime"});
        }
    }
    #endregion
    #region 変化検出(汎用)クラス
    [DesignTimeVisible(false), TypeConverter(typeof(CommonTagConverter)), Serializable]
    public class CommonTag
    {
		#region メンバ変数
        protected bool m_bEnabled = true;
        /// <summary>
        /// When false, IsLinkStateError returns false and the setters skip the link check; it is
        /// changed only through SetCheckLink.
        /// </summary>
        protected bool m_bCheckLink = true;
        protected string m_strTagName = "";
        protected ushort m_nAddress;
        protected ushort m_nDelayTime;
        /// <summary>
        /// Set by StartDelay and cleared by StopDelay and ResetData; IsDelay reports it.
        /// </summary>
        internal bool m_bDelay;
        /// <summary>
        /// Remaining delay count, loaded by StartDelay as DelayTime times 5 and zeroed by StopDelay
        /// and ResetData.
        /// </summary>
        internal ushort m_nRestTime;
		#endregion
		#region コンストラクタ
        //コンストラクタ
        public CommonTag()
        {
        }

        //コンストラクタ
        public CommonTag(bool bEnabled, string strTagName, ushort nAddress, ushort nDelayTime)
        {
            // Going through the properties applies the same checks as later edits, and Address may
            // dispatch to a derived override.
            this.Enabled = bEnabled;
            this.TagName = strTagName;
            this.Address = nAddress;
            this.DelayTime = nDelayTime;
        }

        //SetCheckLinkメソッド
        internal void SetCheckLink(bool bCheckLink)
        {
            m_bCheckLink = bCheckLink;
        }
		#endregion
		#region プロパティ
        //Enabled (Publicメソッド)
        [Category("[FL-net]タグ"), Description("変化検出イベントの発生有無です[True=有効, False=無効]。")]
        public bool Enabled
        {
            get 
            {
                return m_bEnabled; 
            }
            set
            {
                if(IsLinkStateError()){
                    new FLnetException(BaseErrorEnum.SetPropertyEnabledFault, ErrorNumberEnum.LinkIn);
                }

                m_bEnabled = value;
            }
        }

        //ShouldSerializeEnabled (Internalメソッド)
        internal bool ShouldSerializeEnabled()
        {
            // The default is true, so only a disabled tag is serialized.
            return !m_bEnabled;
        }

        //ResetEnabled (Internalメソッド)
        internal void ResetEnabled()
        {
            m_bEnabled = true;
        }

        //TagName (Publicメソッド)
        [Category("[FL-net]タグ"), Description("変化検出タグの名称です。")]
        public string TagName
        {
            get 
            {
                return m_strTagName; 
            }
            set
            {
                if(IsLinkStateError()){
                    new FLnetException(BaseErrorEnum.SetPropertyTagNameFault, ErrorNumberEnum.LinkIn);
                }

                // Any string is stored as given; only the link state is checked.
                m_strTagName = value;
            }
        }

        //ShouldSerializeTagName (Internalメソッド)
        internal bool ShouldSerializeTagName()
        {
            return m_strTagName != "";
        }

        //ResetTagName (Internalメソッド)
        internal void ResetTagName()
        {
            m_strTagName = "";
        }

        //Address (Publicメソッド)
        [Category("[FL-net]タグ"), Description("変化検出を行うアドレスです。")]
        public virtual ushort Address
        {
            get 
            {
                return m_nAddress; 
            }
            set
            {
                 // This is the area-1 address check; Common2Tag overrides the property with the
                 // area-2 check.
                 if(!Library.IsValid.Com1Address(value)){
                    new FLnetException(BaseErrorEnum.SetPropertyAddressFault, ErrorNumberEnum.Value);
                }

                if(IsLinkStateError()){
                    new FLnetException(BaseErrorEnum.SetPropertyAddressFault, ErrorNumberEnum.LinkIn);
                }

                m_nAddress = value;
            }
        }

        //ShouldSerializeAddress (Internalメソッド)
        internal bool ShouldSerializeAddress()
        {
            return m_nAddress != Const.DefV.TagAddress;
        }

        //ResetAddress (Internalメソッド)
        internal void ResetAddress()
        {
            m_nAddress = Const.DefV.TagAddress;
        }

        //DelayTime (Publicメソッド)
        [Category("[FL-net]タグ"), Description("変化検出を行う遅延時間です[100ms単位, 0～1,000]。")]
        public ushort DelayTime
        {
            get 
            {
                return m_nDelayTime; 
            }
            set
            {
                 // The Description gives 0–1000 in 100 ms units, so a value of 10 means one
                 // second.
                 if(!Library.IsValid.TagDelayTime(value)){
                    new FLnetException(BaseErrorEnum.SetPropertyDelayTimeFault, ErrorNumberEnum.Value);
                }

                if(IsLinkStateError()){
                    new FLnetException(BaseErrorEnum.SetPropertyDelayTimeFault, ErrorNumberEnum.LinkIn);
                }

                m_nDelayTime = value;
            }
        }

        //ShouldSerializeDelayTime (Internalメソッド)
        internal bool ShouldSerializeDelayTime()
        {
            return m_nDelayTime != Const.DefV.TagDelayTime;
        }

        //ResetDelayTime (Internalメソッド)
        internal void ResetDelayTime()
        {
            m_nDelayTime = Const.DefV.TagDelayTime;
        }
		#endregion
		#region メソッド
        //ToString (Publicメソッド)
        public override string ToString()
        {
            return m_strTagName;
        }
        
        //IsLinkStateError (社内メソッド)
	    //リンク事故を引き起こす可能性があるか判定
	    //(引数)なし
	    //(戻値)リンク事故　　: True
	    //　　　　正常操作　　: False
        protected bool IsLinkStateError()
        {
            // Both conditions are needed: an internal caller can turn m_bCheckLink off through
            // SetCheckLink to change properties while the node is linked in.
            if(m_bCheckLink && Global.m_FLnetDll.IsLinkIn()){
                return true;
            }
            return false;
        }
        #endregion
		#region リセットメソッド(Internal)
        //ResetData
		internal virtual void ResetData()
        {
            // Cancels any pending delay; the derived ResetData overrides call this after sampling
            // their live values.
            m_bDelay = false;
            m_nRestTime = 0;
        }

        //StartDelay
        internal void StartDelay()
        {
            // For example, DelayTime 10 gives m_nRestTime 50; within the described 0–1000 range
            // the product is at most 5000, which fits in a ushort.
            m_nRestTime = (ushort) (DelayTime * 5);
            m_bDelay = true;
        }

        //StopDelay
        internal void StopDelay()
        {
            m_bDelay = false;
            m_nRestTime = 0;
        }

        //IsDelay
        internal bool IsDelay()
        {
            return m_bDelay;
        }
		#endregion
		#region オーバロードメソッド
        //GetHashCode (Publicメソッド)
        public override int GetHashCode()
        {
            // TagName is left out of the hash, which still agrees with Equals because equal tags
            // share these three values.
            return Enabled.GetHashCode() ^ Address.GetHashCode() ^ DelayTime.GetHashCode();
        }

        //Equals (Publicメソッド)
        public override bool Equals(object obj)
        {
            // An exact type match keeps, for example, a Common1Tag from equaling a Common2Tag at
            // this level.
            if (obj == null || this.GetType() != obj.GetType())
                return false;
            CommonTag objCommonTag = (CommonTag) obj;
            if (!Enabled.Equals(objCommonTag.Enabled))
                return false;
            else if (!TagName.Equals(objCommonTag.TagName))
                return false;
            else if (!Address.Equals(objCommonTag.Address))
                return false;
            else if (!DelayTime.Equals(objCommonTag.DelayTime))
                return false;
            else
                return true;
        }
        #endregion
    }
    #endregion
    #region グローバル変数
    internal struct Global
    {
        /// <summary>
        /// Static, so it is shared by every tag and area; ResetData in both tag types reads through
        /// it, so it must be assigned before those calls.
        /// </summary>
        public static FLnetCtrl m_oControl;
        public static bool m_bTrialMode;
        /// <summary>
        /// Created when Global is first used and shared by all link-state checks and SetCommon
        /// calls.
        /// </summary>
        public static FL_KE m_FLnetDll = new FL_KE(); // FLnetのDLLファイルクラス
    }
    #endregion
}
