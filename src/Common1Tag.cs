/*
 * Describes a change-detection tag that watches one bit of common memory area 1 at Address and
 * Bit, on top of CommonTag's enable, name, address and delay settings. Setters check the new value
 * with Library.IsValid helpers and the link state with IsLinkStateError, reporting problems
 * through FLnetException, and then store it. The ShouldSerialize and Reset pairs let the designer
 * skip and restore default values. ResetData samples the live bit into both m_bBeforeBit and
 * m_bCompareBit so later comparisons start from the current state. Common1TagsConverter shows a
 * Common1Tags collection in a property grid as its item count.
 */
using System;
using System.ComponentModel;

namespace DALMEZA.FLnetCtrl
//**************************************************************************************
    //* 1bit変化検出(ビット操作検出)タグクラス
    //**************************************************************************************
{
    [DesignTimeVisible(false), TypeConverter(typeof(CommonTagConverter)), Serializable]
    public class Common1Tag : CommonTag
    {
        protected Tag1TriggerEnum m_nTrigger = Tag1TriggerEnum.BitOnOff;
        protected byte m_nBit;
        /// <summary>
        /// Bit value read at the last reset or detection pass, kept as the reference for change
        /// detection.
        /// </summary>
        internal bool m_bBeforeBit;
        /// <summary>
        /// Second copy of the sampled bit; ResetData sets it equal to m_bBeforeBit, so right after
        /// a reset the two hold the same value.
        /// </summary>
        internal bool m_bCompareBit;

        //Trigger (Publicメソッド)
        [Category("[FL-net]タグ"), Description("変化検出タグのトリガ条件です。")]
        public Tag1TriggerEnum Trigger{
            get{
                return m_nTrigger;
            }

            set{
                // Enum.IsDefined catches integers cast to the enum that are not members, for
                // example (Tag1TriggerEnum)99, which the type system would otherwise accept.
                if(!Enum.IsDefined(typeof(Tag1TriggerEnum), value)){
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
            // BitOnOff matches the field initializer, so the designer writes out only a different
            // trigger, and ResetTrigger restores that same value.
            return m_nTrigger != Tag1TriggerEnum.BitOnOff;
        }

        //ResetTrigger (Internalメソッド)
        internal virtual void ResetTrigger(){
            m_nTrigger = Tag1TriggerEnum.BitOnOff;
        }

        //Bit (Publicメソッド)
        [Category("[FL-net]タグ"), Description("変化検出を行うビットです[0～15]。")]
        public byte Bit{
            get{
                return m_nBit;
            }

            set{
                // The Description gives 0–15 as the allowed bit position within the word at
                // Address.
                if(!Library.IsValid.Bit(value)){
                    new FLnetException(BaseErrorEnum.SetPropertyBitFault, ErrorNumberEnum.Value);
                }

                if(IsLinkStateError()){
                    new FLnetException(BaseErrorEnum.SetPropertyBitFault, ErrorNumberEnum.LinkIn);
                }

                m_nBit = value;
            }
        }

        //ShouldSerializeBit (Internalメソッド)
        internal bool ShouldSerializeBit(){
            return m_nBit != Const.DefV.TagBit;
        }

        //ResetBit (Internalメソッド)
        internal void ResetBit(){
            m_nBit = Const.DefV.TagBit;
        }

        //コンストラクタ
        public Common1Tag(){
        }

        //コンストラクタ
        public Common1Tag(bool bEnabled, string strTagName, Tag1TriggerEnum nTrigger, ushort nAddress, byte nBit, ushort nDelayTime){
            // Assigning through the properties rather than the fields runs each setter's value and
            // link-state checks, in this order, with Address using CommonTag's area-1 check.
            Enabled = bEnabled;
            TagName = strTagName;
            Trigger = nTrigger;
            Address = nAddress;
            Bit = nBit;
            DelayTime = nDelayTime;
        }
		#region オーバロードメソッド
        //GetHashCode (Publicメソッド)
        public override int GetHashCode(){
            return base.GetHashCode();
        }

        //Equals (Publicメソッド)
        public override bool Equals(object obj){
            // Comparing exact runtime types means an instance of a derived class never equals a
            // Common1Tag, even when its fields match.
            if(obj == null || GetType() != obj.GetType()){
                return false;
            }

            Common1Tag oTag = (Common1Tag)obj;

            // Fields are compared in order and the first mismatch returns false; the runtime
            // fields m_bBeforeBit and m_bCompareBit take no part. The inherited hash uses only
            // Enabled, Address and DelayTime, all of which are compared here, so equal tags hash
            // alike.
            if(!m_bEnabled.Equals(oTag.Enabled)){
                return false;
            }else if(!m_strTagName.Equals(oTag.TagName)){
                return false;
            }else if(!m_nTrigger.Equals(oTag.Trigger)){
                return false;
            }else if(!m_nAddress.Equals(oTag.Address)){
                return false;
            }else if(!m_nBit.Equals(oTag.Bit)){
                return false;
            }else if(!m_nDelayTime.Equals(oTag.DelayTime)){
                return false;
            }

            return true;
        }
		#endregion
		#region リセットメソッド(Internal)
		internal override void ResetData()
        {
			bool bBit;
			// Global.m_oControl must already be assigned, because the live bit at Address and Bit
			// is read here. Both stored copies take that value, so no change is seen until the bit
			// moves after this reset.
			Global.m_oControl.ReadCommon1Bit(Address, Bit, out bBit);
			m_bBeforeBit = bBit;
			m_bCompareBit = bBit;
			// Runs last so that CommonTag also clears the delay flag and the remaining time.
			base.ResetData();
        }
		#endregion
    }
    #region Common1Tagクラスのコンバータクラス
    internal class Common1TagsConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(Common1Tags))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }
    
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType)
        {
            // For example, a collection of three tags is shown as "3件"; other values and
            // destination types go to the base TypeConverter.
            if (destinationType == typeof(string) && value is Common1Tags)
            {
                return ((Common1Tags)value).Count + "件";
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
	#endregion
}
