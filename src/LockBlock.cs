/*
 * Holds the two lock flags for byte-block and word-block write requests; LockBlockConverter lets a
 * property grid show them in that order or edit them as one "True,False" string that Parse reads
 * back.
 */
using System;
using System.ComponentModel;

namespace DALMEZA.FLnetCtrl
{
	#region LockBlockクラスのコンバータクラス
	/// <summary>
	/// LockBlockを"ByteBlock,WordBlock"の文字列で編集できるようにします。
	/// </summary>
	internal class LockBlockConverter : CommaTextConverter<LockBlock>
	{
		public LockBlockConverter()
			: base(new string[] { "ByteBlock", "WordBlock" }, LockBlock.Parse)
		{
		}
	}
	#endregion
	/// <summary>
	/// 現在ロック中かどうかの状態を表す構造体です。
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(LockBlockConverter))]
	public class LockBlock
	{
		private bool	m_bByteBlock;
		private bool	m_bWordBlock;

		public LockBlock()
		{
		}
		public LockBlock(bool bByteBlock, bool bWordBlock)
		{
			m_bByteBlock = bByteBlock;
			m_bWordBlock = bWordBlock;
		}

		#region プロパティ
		//バイトブロックライト要求
		[Description("バイトブロックライト要求のロックモードです[True=ロック, False=ロック解除]。")]
		public bool ByteBlock
		{
			get { return m_bByteBlock;  }
			set { m_bByteBlock = value; }
		}
		/// <summary>
		/// Returns the flag itself because false is the reset value, so the designer writes out
		/// only a lock that is set.
		/// </summary>
		internal bool ShouldSerializeByteBlock()
		{
			return m_bByteBlock;
		}
		internal void ResetByteBlock()
		{
			m_bByteBlock = false;
		}

		//ワードブロックライト要求
		[Description("ワードブロックライト要求のロックモードです[True=ロック, False=ロック解除]。")]
		public bool WordBlock
		{
			get { return m_bWordBlock; }
			set { m_bWordBlock = value; }
		}
		internal bool ShouldSerializeWordBlock()
		{
			return m_bWordBlock;
		}
		internal void ResetWordBlock()
		{
			m_bWordBlock = false;
		}
		//親プロパティ用
		internal bool ShouldSerializeLockBlock()
		{
			// The parent property is serialized when either flag is true; ResetLockBlock below
			// clears both back to false.
			return (ShouldSerializeByteBlock() || ShouldSerializeWordBlock());
		}
		internal void ResetLockBlock()
		{
			ResetByteBlock();
			ResetWordBlock();
		}
		#endregion プロパティ

		#region その他
		public override bool Equals(object obj)
		{
			// Requires the exact same runtime type, so an instance of a derived class never equals
			// a LockBlock even with equal flags.
			if ((obj == null) || (GetType() != obj.GetType()))
			{
				return false;
			}
			else 
			{
				LockBlock lLockBlock = (LockBlock)obj;
				if (ByteBlock.Equals(lLockBlock.ByteBlock) && WordBlock.Equals(lLockBlock.WordBlock))
				{
					return true;
				}
			}
			return false;
		}
		public override int GetHashCode()
		{
			return ByteBlock.GetHashCode() ^ WordBlock.GetHashCode();;
		}
		public override string ToString()
		{
			return (ByteBlock + "," + WordBlock);
		}
		internal static LockBlock Parse(string s)
		{
			// Split is limited to two parts, so text with no comma makes str[1] throw, and text
			// like "True,False,x" leaves "False,x" for the second bool.Parse, which throws.
			string[] str = s.Split(new char[] { ',' }, 2);
			return new LockBlock(bool.Parse(str[0]), bool.Parse(str[1]));
		}
		#endregion その他
	}
}
