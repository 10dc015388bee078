/*
 * Describes a change-detection tag that watches a 16-bit word in common memory area 2 and compares
 * it against Threshold according to a Tag2TriggerEnum trigger. It reuses CommonTag's enable, name
 * and delay settings but overrides Address, so addresses are checked with the area-2 validator
 * instead of the area-1 one. Each setter checks its value and the link state before storing, and
 * the ShouldSerialize and Reset pairs let the designer omit and restore defaults. ResetData reads
 * the live word into m_nBeforeWord and m_nCompareWord before the base class clears the delay
 * state. Common2TagsConverter displays a Common2Tags collection as its item count.
 */
using System;
using System.ComponentModel;

namespace DALMEZA.FLnetCtrl
//**************************************************************************************
    //* 2byte変化検出(数値比較検出)タグクラス
    //**************************************************************************************
{
    [DesignTimeVisible(false), TypeConverter(typeof(CommonTagConverter)), Serializable]
    public class Common2Tag : CommonTag
    {
        protected Tag2TriggerEnum m_nTrigger = Tag2TriggerEnum.WordChange;
        protected ushort m_nThreshold;
        /// <summary>
        /// Word value kept from the last reset as the reference for change detection; ResetData
        /// sets m_nCompareWord to the same value.
        /// </summary>
        internal ushort m_nBeforeWord;
        internal ushort m_nCompareWord;

        //Trigger (Publicメソッド)
        [Category("[FL-net]タグ"), Description("変化検出タグのトリガ条件です。")]
        public Tag2TriggerEnum Trigger{
            get{
                return m_nTrigger;
            }

            set{
                // Catches integers cast to the enum that are not members, for example
                // (Tag2TriggerEnum)99.
                if(!Enum.IsDefined(typeof(Tag2TriggerEnum), value)){
                    new FLnetException(BaseErrorEnum.SetPropertyTriggerFault, ErrorNumberEnum.Value);
                }

                if(IsLinkStateError()){
                    new FLnetException(BaseErrorEnum.SetPropertyTriggerFault, ErrorNumberEnum.LinkIn);
                }

                m_nTrigger = value;
            }
        }


        //ShouldSerializeTrigger (Internalメソッド)
        internal virtual bool ShouldSerializeTrigger(){
            // WordChange matches the field initializer, so only other triggers are serialized.
            return m_nTrigger != Tag2TriggerEnum.WordChange;
        }

        //ResetTrigger (Internalメソッド)
        internal virtual void ResetTrigger(){
            m_nTrigger = Tag2TriggerEnum.WordChange;
        }

        //Address (Publicメソッド)
        [Category("[FL-net]タグ"), Description("変化検出を行うアドレスです。")]
        public override ushort Address{
            get{
                return m_nAddress;
            }

            set{
                // Uses Com2Address rather than the base Com1Address check, because this tag reads
                // from area 2.
                if(!Library.IsValid.Com2Address(value)){
                    new FLnetException(BaseErrorEnum.SetProperty2AddressFault, ErrorNumberEnum.Value);
                }

                if(IsLinkStateError()){
                    new FLnetException(BaseErrorEnum.SetProperty2AddressFault, ErrorNumberEnum.LinkIn);
                }

                m_nAddress = value;
            }
        }

        //Threshold (Publicメソッド)
        [Category("[FL-net]タグ"), Description("変化検出を判定するしきい値です。")]
        public ushort Threshold{
            get{
                return m_nThreshold;
            }

            set{
                // Any ushort is accepted as a threshold; only the link state is checked.
                if(IsLinkStateError()){
                    new FLnetException(BaseErrorEnum.SetPropertyThresholdFault, ErrorNumberEnum.LinkIn);
                }

                m_nThreshold = value;
            }
        }

        //ShouldSerializeThreshold (Internalメソッド)
        internal bool ShouldSerializeThreshold(){
            return m_nThreshold != Const.DefV.TagThreshold;
        }

        //ResetThreshold (Internalメソッド)
        internal void ResetThreshold(){
            m_nThreshold = Const.DefV.TagThreshold;
        }

        //コンストラクタ
        public Common2Tag(){
        }

        //コンストラクタ
        public Common2Tag(bool bEnabled, string strTagName, Tag2TriggerEnum nTrigger, ushort nAddress, ushort nThreshold, ushort nDelayTime){
            Enabled = bEnabled;
            TagName = strTagName;
            // Address here resolves to this class's override, so the constructor applies the
            // area-2 address check.
            Trigger = nTrigger;
            Address = nAddress;
            Threshold = nThreshold;
            DelayTime = nDelayTime;
        }
		#region オーバロードメソッド
        //GetHashCode (Publicメソッド)
        public override int GetHashCode(){
            return base.GetHashCode();
        }

        //Equals (Publicメソッド)
        public override bool Equals(object obj){
            // An exact type match is required, so a Common1Tag with the same settings never
            // compares equal.
            if(obj == null || GetType() != obj.GetType()){
                return false;
            }

            Common2Tag oTag = (Common2Tag)obj;

            // Threshold takes the place of the Bit comparison in Common1Tag; m_nBeforeWord and
            // m_nCompareWord are not compared.
            if(!m_bEnabled.Equals(oTag.Enabled)){
                return false;
            }else if(!m_strTagName.Equals(oTag.TagName)){
                return false;
            }else if(!m_nTrigger.Equals(oTag.Trigger)){
                return false;
            }else if(!m_nAddress.Equals(oTag.Address)){
                return false;
            }else if(!m_nThreshold.Equals(oTag.Threshold)){
                return false;
            }else if(!m_nDelayTime.Equals(oTag.DelayTime)){
                return false;
            }

            return true;
        }
		#endregion
		#region リセットメソッド(Internal)
		/// <summary>
		/// Like Common1Tag, m_nBeforeWord and m_nCompareWord start from the live word (0 when it
		/// cannot be read).
		/// </summary>
		internal override void ResetData()
        {
			FLnetObject oWord;
			// ReadCommon2 is asked for a count of 1 and its output is cast to ushort[]. The cast
			// and the index run only on a normal return, so oWord is never used after a failed
			// read.
			m_nBeforeWord = Library.IsMethodReturnNormal(Global.m_oControl.ReadCommon2(Address, 1, out oWord)) ? ((ushort[])oWord)[0] : (ushort)0;
			m_nCompareWord = m_nBeforeWord;
			// The base reset runs after sampling and clears m_bDelay and m_nRestTime.
			base.ResetData();
        }
		#endregion
    }
    #region Common2Tagクラスのコンバータクラス
    internal class Common2TagsConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(Common2Tags))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }
    
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType)
        {
            // For example, two tags give "2件"; anything else falls back to the base converter.
            if (destinationType == typeof(string) && value is Common2Tags)
            {
                return ((Common2Tags)value).Count + "件";
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
	#endregion
}
