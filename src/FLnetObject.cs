/*
 * Converts between the value an FLnetObject holds and the bytes that go into common memory. The
 * unsafe constructor copies native memory into a byte array. GetByteArray turns any held value
 * into bytes, and MidByte and the ushort[] cast both build on it, so they share its rules:
 * primitive values and arrays keep the machine's byte order, while text goes through the object's
 * Encoding.
 */
using System;
using System.Text;

namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// FLnetObjectのバイト列変換
	/// </summary>
	public partial class FLnetObject
	{
		/// <summary>
		/// ネイティブメモリのバイト列をコピーして値とします
		/// </summary>
		/// <param name="nBytes">バイト数</param>
		/// <param name="p">コピー元ポインタ</param>
		internal unsafe FLnetObject(uint nBytes, byte* p)
		{
			// A null pointer gives an empty value whatever nBytes says.
			byte[] byValue = new byte[(p == null) ? 0 : nBytes];
			for (int nIndex = 0; nIndex < byValue.Length; nIndex++)
			{
				byValue[nIndex] = p[nIndex];
			}
			m_oValue = byValue;
		}

		/// <summary>
		/// 保持している値のバイト列を取得します。
		/// 配列と値型はマシンのバイト順、文字列・char[]・StringBuilderはEncodingで変換します。
		/// </summary>
		/// <returns>バイト列</returns>
		internal byte[] GetByteArray()
		{
			if (m_oValue == null)
			{
				return new byte[0];
			}
			if (m_oValue is byte[])
			{
				// The held array itself is returned, not a copy, so changing the result changes
				// the held value.
				return (byte[])m_oValue;
			}
			if (m_oValue is string || m_oValue is StringBuilder)
			{
				return m_oEncoding.GetBytes(m_oValue.ToString());
			}
			if (m_oValue is char[])
			{
				return m_oEncoding.GetBytes((char[])m_oValue);
			}
			if (m_oValue is char)
			{
				return m_oEncoding.GetBytes(new char[] { (char)m_oValue });
			}
			if (m_oValue is string[])
			{
				// The strings are joined with no separator before encoding; with ASCII, {"A","B"}
				// gives 0x41,0x42.
				return m_oEncoding.GetBytes(string.Concat((string[])m_oValue));
			}
			Array oArray = m_oValue as Array;
			if (oArray == null)
			{
				// 値型は要素1個の配列に入れて、配列と同じ変換をします
				oArray = Array.CreateInstance(m_oValue.GetType(), 1);
				oArray.SetValue(m_oValue, 0);
			}
			if (!oArray.GetType().GetElementType().IsPrimitive)
			{
				new FLnetException(Const.Exception.ParamNo.FLnetObject, ErrorNumberEnum.Cast);
			}
			// Buffer.ByteLength counts the bytes of the primitive array; for int[] {1,2} that is 8
			// bytes, or 1,0,0,0,2,0,0,0 on a little-endian machine.
			byte[] byValue = new byte[Buffer.ByteLength(oArray)];
			Buffer.BlockCopy(oArray, 0, byValue, 0, byValue.Length);
			return byValue;
		}

		/// <summary>
		/// バイト列の一部を取得します。バイト列の終わりを越えた部分は0で埋めます。
		/// </summary>
		/// <param name="nStart">開始位置</param>
		/// <param name="nLength">バイト数</param>
		/// <returns>バイト列</returns>
		internal byte[] MidByte(int nStart, int nLength)
		{
			byte[] bySource = GetByteArray();
			byte[] byValue = new byte[nLength];
			if (nStart < bySource.Length)
			{
				// When nStart is at or past the end, nothing is copied and the result is all
				// zeros. For example, with 3 source bytes, nStart 2 and nLength 4, one byte is
				// copied and three zeros follow.
				Array.Copy(bySource, nStart, byValue, 0, Math.Min(nLength, bySource.Length - nStart));
			}
			return byValue;
		}

		/// <summary>
		/// Variableに対してushort[]型のキャストを明示します
		/// 例：ushort[]=(ushort[])obj;
		/// </summary>
		/// <param name="obj">キャスト値。</param>
		/// <returns>キャストしたオブジェクト。</returns>
		public static explicit operator ushort[](FLnetObject obj)
		{
			// A null object gives an empty array rather than an exception.
			if (obj == null)
				return new ushort[0];
			byte[] bytes = obj.GetByteArray();
			// An odd last byte becomes the low byte of a last word.
			ushort[] words = new ushort[(bytes.Length + 1) / 2];
			// For bytes 1,2,3 the two words are 0x0201 and 0x0003 on a little-endian machine.
			Buffer.BlockCopy(bytes, 0, words, 0, bytes.Length);
			return words;
		}
	}
}
