/*
 * Holds the layout of FL-net common memory: a start address and a size for area 1 and for area 2,
 * counted in words. When an object is created with LinkDLL true and TypeChange false, each of the
 * four setters first sends the full layout, with the new value in place, to
 * Global.m_FLnetDll.SetCommon and then stores the value locally. The TypeChange flag selects the
 * Change default sizes used by the internal constructor, ResetSize1/ResetSize2 and
 * ShouldSerializeSize1/ShouldSerializeSize2. CommonAreaConverter lets a property grid show the
 * layout as "Address1,Size1,Address2,Size2" and read it back through Parse.
 */
using System;
using System.ComponentModel;

namespace DALMEZA.FLnetCtrl
//**************************************************************************************
    //* コモンメモリ割付クラス
    //**************************************************************************************
{
	#region CommonAreaクラスのコンバータクラス
    internal class CommonAreaConverter : TypeConverter
    {
        //GetPropertiesSupportedメソッド
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        //GetPropertiesメソッド
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // Sorts the expanded properties into area-1-then-area-2 order instead of alphabetical
            // order.
            return TypeDescriptor.GetProperties(value, attributes, true).Sort(new string[] {"Address1", "Size1", "Address2", "Size2"});
        }


        //CanConvertToメソッド
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(CommonArea))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }
    
        //ConvertToメソッド
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is CommonArea)
            {
                // ToString gives the comma-separated form, for example "0,128,0,256", which
                // ConvertFrom accepts back.
                return value.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        //CanConvertFromメソッド
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }
    
        //ConvertFromメソッド
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value)
        {
            if (value is string)
            {
                // Parse builds the object with the public constructor, so the result has
                // m_bLinkDLL false and its setters make no DLL call.
                return CommonArea.Parse(value.ToString());
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
	#endregion
	#region CommonAreaクラス
	[TypeConverter(typeof(CommonAreaConverter)), Serializable]
    public class CommonArea
    {
		#region 変数
        /// <summary>
        /// Set only by the internal constructor; it enables the SetCommon calls in the four
        /// setters.
        /// </summary>
        internal bool m_bLinkDLL;
        /// <summary>
        /// When true, ChangeCom1Size and ChangeCom2Size become the default sizes instead of
        /// Com1Size and Com2Size, and the setters make no DLL call.
        /// </summary>
        internal bool m_bTypeChange;
        private ushort m_nAddress1;
        private ushort m_nSize1;
        private ushort m_nAddress2;
        private ushort m_nSize2;
		#endregion
		#region コンストラクタ
        //コンストラクタ
        public CommonArea()
        {
        }

        //コンストラクタ
        internal CommonArea(bool TypeChange, bool LinkDLL)
        {
            // Both branches use the same default addresses; only the sizes depend on TypeChange.
            if (!TypeChange) //非type変更領域
            {
                m_nAddress1 = Const.DefV.Com1Address;
                m_nSize1 = Const.DefV.Com1Size;
                m_nAddress2 = Const.DefV.Com2Address;
                m_nSize2 = Const.DefV.Com2Size;
            }
            else
            {
                m_nAddress1 = Const.DefV.Com1Address;
                m_nSize1 = Const.DefV.ChangeCom1Size;
                m_nAddress2 = Const.DefV.Com2Address;
                m_nSize2 = Const.DefV.ChangeCom2Size;
            }
            m_bTypeChange = TypeChange;
            m_bLinkDLL = LinkDLL;
        }

        //コンストラクタ
        public CommonArea(ushort nAddress1, ushort nSize1, ushort nAddress2, ushort nSize2)
        {
            // The setters run in this order against the fields as they stand, so Address1 is
            // validated while Size1 is still 0, and Size1 is then validated with the new Address1;
            // area 2 follows the same pattern. m_bLinkDLL is false here, so no DLL call is made.
            Address1 = nAddress1;
            Size1 = nSize1;
            Address2 = nAddress2;
            Size2 = nSize2;
        }
		#endregion
		#region プロパティ
        [Description("コモンメモリ領域1の先頭アドレスです[word単位, 0～511]。")]
        public ushort Address1
        {
            get 
            {
                return m_nAddress1; 
            }
            
            set
            {
                // Com1Area checks the address and the size together; the Description gives 0–511
                // for the address and 0–512 for the size.
                if (!Library.IsValid.Com1Area(value, Size1)) //FLnetの1層サイズを超えている
                {
                    new FLnetException(BaseErrorEnum.SetAddress1Fault, ErrorNumberEnum.Value);
                }
                if (!IsTypeChange() && m_bLinkDLL)
                {
                    // The DLL receives the whole layout with only Address1 replaced; the local
                    // field is written only after this call.
                    ErrorNumberEnum nDLLReturn = Global.m_FLnetDll.SetCommon(value, Size1, Address2, Size2);
                    if(!Library.IsNormal(nDLLReturn)){
                        new FLnetException(BaseErrorEnum.SetAddress1Fault, nDLLReturn);
                    }
                }
                m_nAddress1 = value;
            }
        }

        //ShouldSerializeAddress1 (Internalメソッド)
        internal bool ShouldSerializeAddress1()
        {
            return m_nAddress1 != Const.DefV.Com1Address;
        }

        //ResetAddress1 (Internalメソッド)
        internal void ResetAddress1()
        {
            m_nAddress1 = Const.DefV.Com1Address;
        }

        //Size1 (publicメソッド)
        [Description("コモンメモリ領域1のデータサイズです[word単位, 0～512]。")]
        public ushort Size1
        {
            get
            {
                return m_nSize1;
            }
            
            set
            {
                if (!Library.IsValid.Com1Area(Address1, value)) //FLnetの1層サイズを超えている
                {
                    new FLnetException(BaseErrorEnum.SetSize1Fault, ErrorNumberEnum.Value);
                }
                if (!IsTypeChange() && m_bLinkDLL)
                {
                    // Same pattern as Address1: the candidate size is sent together with the other
                    // three current values.
                    ErrorNumberEnum nDLLReturn = Global.m_FLnetDll.SetCommon(Address1, value, Address2, Size2);
                    if(!Library.IsNormal(nDLLReturn)){
                        new FLnetException(BaseErrorEnum.SetSize1Fault, nDLLReturn);
                    }
                }
                m_nSize1 = value;
            }
        }


        //ShouldSerializeSize1 (Internalメソッド)
        internal bool ShouldSerializeSize1()
        {
            // Compared against GetDefaultSize1, so for a type-change area ChangeCom1Size counts as
            // the default rather than Com1Size.
            return m_nSize1 != GetDefaultSize1();
        }


        //ResetSize1 (Internalメソッド)
        internal void ResetSize1()
        {
            m_nSize1 = GetDefaultSize1();
        }


        //再割付時に戻る値 Size1 (社内メソッド)
        private ushort GetDefaultSize1()
        {
            if (IsTypeChange())
                return Const.DefV.ChangeCom1Size;
            else
                return Const.DefV.Com1Size;
        }

        //Address2 (Publicメソッド)
        [Description("コモンメモリ領域2の先頭アドレスです[word単位, 0～8191]。")]
        public ushort Address2
        {
            get
            {
                return m_nAddress2;
            }
            
            set
            {
                // Com2Area checks the address and the size together; the Description gives 0–8191
                // for the address and 0–8192 for the size.
                if (!Library.IsValid.Com2Area(value, Size2))
                {
                    new FLnetException(BaseErrorEnum.SetAddress2Fault, ErrorNumberEnum.Value);
                }
                if (!IsTypeChange() && m_bLinkDLL)
                {
                    ErrorNumberEnum nDLLReturn = Global.m_FLnetDll.SetCommon(Address1, Size1, value, Size2);
                    if(!Library.IsNormal(nDLLReturn)){
                        new FLnetException(BaseErrorEnum.SetAddress2Fault, nDLLReturn);
                    }
                }
                m_nAddress2 = value;
            }
        }

        //ShouldSerializeAddress2 (Internalメソッド)
        internal bool ShouldSerializeAddress2()
        {
            return m_nAddress2 != Const.DefV.Com2Address;
        }


        //ResetAddress2 (Internalメソッド)
        internal void ResetAddress2()
        {
            m_nAddress2 = Const.DefV.Com2Address;
        }


        //Size2 (Publicメソッド)
        [Description("コモンメモリ領域2のデータサイズです[word単位, 0～8192]。")]
        public ushort Size2
        {
            get
            {
                return m_nSize2;
            }
            
            set
            {
                if (!Library.IsValid.Com2Area(Address2, value))
                {
                    new FLnetException(BaseErrorEnum.SetSize2Fault, ErrorNumberEnum.Value);
                }
                if (!IsTypeChange() && m_bLinkDLL)
                {
                    ErrorNumberEnum nDLLReturn = Global.m_FLnetDll.SetCommon(Address1, Size1, Address2, value);
                    if(!Library.IsNormal(nDLLReturn)){
                        new FLnetException(BaseErrorEnum.SetSize2Fault, nDLLReturn);
                    }
                }
                m_nSize2 = value;
            }
        }

		//ShouldSerializeSize2 (Internalメソッド)
        internal bool ShouldSerializeSize2()
        {
            return m_nSize2 != GetDefaultSize2();
        }

        //ResetSize2 (Internalメソッド)
        internal void ResetSize2()
        {
            m_nSize2 = GetDefaultSize2();
        }

        //再割付時に戻る値 Size2 (社内メソッド)
        private ushort GetDefaultSize2()
        {
            if (IsTypeChange())
                return Const.DefV.ChangeCom2Size;
            else
                return Const.DefV.Com2Size;
        }

        //ShouldSerializeCommonArea (Internalメソッド)
        internal bool ShouldSerializeCommonArea()
        {
            // True if any one of the four values differs from its default, so the designer writes
            // the whole area even when only one value changed.
            return ShouldSerializeAddress1() || ShouldSerializeSize1() ||
                   ShouldSerializeAddress2() || ShouldSerializeSize2();
        }

        //ResetCommonArea (Internalメソッド)
        internal void ResetCommonArea()
        {
            // Each reset writes its field directly, skipping validation and the DLL update.
            ResetAddress1();
            ResetSize1();
            ResetAddress2();
            ResetSize2();
        }	

		#endregion
		#region メソッド
        //タイプ変更があったどうか (社内メソッド)
        private bool IsTypeChange()
        {
            return m_bTypeChange;
        }

        //メモリ領域を解放 (Internalメソッド)
        internal void ResetArea()
        {
            // Zeroes all four fields directly, with no validation and no SetCommon call.
            m_nAddress1 = 0;
            m_nSize1 = 0;
            m_nAddress2 = 0;
            m_nSize2 = 0;
        }
		#endregion  
		#region オーバロードメソッド
        //GetHashCode (Publicメソッド)
        public override int GetHashCode()
        {
            // The four ushorts are XORed as ints; for example 0,128,0,256 gives 384. Equal areas
            // always hash alike, though different layouts can share a hash.
            return Address1 ^ Size1 ^ Address2 ^ Size2;
        }

        //Equals (Publicメソッド)
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
                return false;
            CommonArea objCommonArea = (CommonArea) obj;
            // Only the four values are compared; the TypeChange and LinkDLL flags do not affect
            // equality.
            if (!Address1.Equals(objCommonArea.Address1))
                return false;
            else if (!Size1.Equals(objCommonArea.Size1))
                return false;
            else if (!Address2.Equals(objCommonArea.Address2))
                return false;
            else if (!Size2.Equals(objCommonArea.Size2))
                return false;
            else
                return true;
        }

		//ToString (Publicメソッド)
		public override string ToString()
		{
			return Address1.ToString() + "," +
				Size1.ToString() + "," +
				Address2.ToString() + "," +
				Size2.ToString();
		}
		#endregion
		#region 関数
        internal static CommonArea Parse(String s)
		{
			// The split limit of 4 keeps any extra commas in the last part, so "1,2,3,4,5" leaves
			// "4,5", which UInt16.Parse rejects with FormatException. Input with fewer than four
			// parts causes IndexOutOfRangeException.
			String[] sarray = s.Split(new char[] {','},4);
			return new CommonArea(UInt16.Parse(sarray[0]), UInt16.Parse(sarray[1]), UInt16.Parse(sarray[2]), UInt16.Parse(sarray[3]));
		}
		#endregion
    }
	#endregion
}
