using System;
using System.Runtime.InteropServices;
using System.Net;

namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// FL-net制御ライブラリ[PC側内部でのみ使用]
	/// </summary>
	internal class Library
	{
		/// <summary>
		/// FL-net制御ライブラリの戻り値がエラーないか確認
		/// </summary>
		internal static bool IsDllNormal(int nRtc)
		{
			// A return code of 0 from the control library means success; any other value is an
			// error code.
			return nRtc.Equals(0);
		}
		/// <summary>
		/// ドライバのエラー番号がエラーないか確認
		/// </summary>
		internal static bool IsNormal(ErrorNumberEnum nErrorNumber)
		{
			return nErrorNumber.Equals(ErrorNumberEnum.Normal);
		}
		/// <summary>
		/// メソッドの返値が正常ないか確認
		/// </summary>
		internal static bool IsMethodReturnNormal(MethodReturnEnum nReturn)
		{
			return nReturn.Equals(MethodReturnEnum.Normal);
		}
		/// <summary>
		/// リンクの状態値が有効値かどうか
		/// </summary>
		internal static bool IsValidLinkState(LinkStateEnum nValue)
		{
            if (Enum.IsDefined(typeof(LinkStateEnum), nValue))
            {
                return true;
            }
            return false;
		}
		/// <summary>
		/// ノード番号がモニタノード番号かどうか
		/// </summary>
        internal static bool IsMonitorNodeNo(byte nNodeNo)
		{
			// Node number 0 is the monitor node; IsValid.NodeNo accepts it only when monitor mode
			// is requested.
			return nNodeNo.Equals((byte)0);
		}
		/// <summary>
		/// ノード番号がマルチキャストノードかどうか
		/// </summary>
        internal static bool IsMultiNodeNo(byte nNodeNo)
		{
			// Node number 255 addresses all nodes, so it is never a valid own-node number.
			return nNodeNo.Equals((byte)255);
		}

		public static bool GetBit(ushort nWord, byte nBit)
		{
			// Math.Pow(2, nBit) gives the mask, e.g. bit 3 gives 8. Above bit 15 the cast to
			// ushort overflows, so callers should keep nBit in 0..15 (see IsValid.Bit).
			if ((nWord & (ushort)(Math.Pow(2, nBit))) == 0)
			{
				return false;
			}
			return true;

		}
		public static ushort SetBit(ushort nWord, byte nBit, bool bValue)
		{
			if (bValue)
			{
				return SetBitOn(nWord, nBit);
			}
			else
			{
				return SetBitOff(nWord, nBit);
			}
		}
		public static ushort SetBitOn(ushort nWord, byte nBit)
		{
			return (ushort)(nWord | (ushort)(Math.Pow(2, nBit)));
		}
		public static ushort SetBitOff(ushort nWord, byte nBit)
		{
			// 65535 minus the mask clears only the chosen bit, e.g. bit 3 gives 0xFFF7.
			ushort nSet = (ushort)(ushort.MaxValue - (ushort)(Math.Pow(2, nBit)));
			return (ushort)(nWord & nSet);
		}
		public static string GetIPAddressFromHostName(string strHostName)
		{
			try
			{
                // Only the first resolved address is used. If resolution throws, the input string
                // is returned unchanged, so an IP literal or an unresolvable name passes straight
                // through.
                return Dns.GetHostAddresses(strHostName)[0].ToString();
                
			}
			catch
			{
				return strHostName;
			}
		}
		/// <summary>
		/// Reads nSize bytes one at a time from unmanaged memory. The caller must guarantee the
		/// pointer covers nSize bytes.
		/// </summary>
		public static byte[] GetBytePtrToByteArr(IntPtr BytePtr, int nSize)
		{
			byte[] Dest = new byte[nSize];
			for (int nIndex = 0; nIndex < Dest.Length; nIndex++)
			{
                Dest[nIndex] = Marshal.ReadByte(BytePtr, nIndex);
			}
			return Dest;
		}
		/// <summary>
		/// パラメータの有効値チェック[Library内](internal)
		/// </summary>
		public class IsValid
		{
			/// <summary>
			/// リンク状態の有効値チェック[設定の場合LinkIn除く]
			/// </summary>
			internal static bool LinkState(LinkStateEnum nValue, bool bSet)
			{
				if (!Enum.IsDefined(typeof(LinkStateEnum), nValue))
				{
					return false;
				}
				else if ((bSet) && (nValue == LinkStateEnum.LinkInWait))
				{
					return false;
				}
				return true;
			}
			/// <summary>
			/// ノード番号の有効値チェック[モードを考慮]
			/// </summary>
			internal static bool NodeNo(byte nNodeNo, bool bMonitor)
			{
				// Own node numbers are 1..254; 0 (monitor) and 255 (multicast) are reserved.
				if ((1 <= nNodeNo) && (nNodeNo <= 254))
				{
					return true;
				}
				else if ((bMonitor) && (nNodeNo == 0))
				{
					return true;
				}
				return false;
			}
			/// <summary>
			/// トークン保持時間の有効値チェック
			/// </summary>
			internal static bool TokenTime(ushort nValue)
			{
				if ((1 <= nValue) && (nValue <= 255))
				{
					return true;
				}
				return false;
			}
			/// <summary>
			/// 最小フレーム送信間隔の有効値チェック
			/// </summary>
			internal static bool MinFrameInterval(byte nValue)
			{
				if ((0 <= nValue) && (nValue <= 50))
				{
					return true;
				}
				return false;
			}
			/// <summary>
			/// ローカルIPの有効値チェック
			/// </summary>
			internal static bool LocalIP(string strValue)
			{
				return true;
			}
			/// <summary>
			/// Com1エリアのアドレスの有効値チェック
			/// </summary>
			internal static bool Com1Address(ushort nAddress)
			{
				if ((0 <= nAddress) && (nAddress <= 511))
				{
					return true;
				}
				return false;
			}
			/// <summary>
			/// Com1エリアのサイズの有効値チェック
			/// </summary>
			internal static bool Com1Size(ushort nSize)
			{
				if ((0 <= nSize) && (nSize <= 512))
				{
					return true;
				}
				return false;
			}
			/// <summary>
			/// Com1エリアの有効値チェック
			/// </summary>
			internal static bool Com1Area(ushort nAddress, ushort nSize)
			{
				if (!Com1Address(nAddress))
				{
					return false;
				}
				else if (!Com1Size(nSize))
				{
					return false;
				}
				else if (!Com1Size((ushort)(nAddress + nSize)))
				{
					return false;
				}
				return true;
			}
			/// <summary>
			/// Com2エリアのアドレスの有効値チェック
			/// </summary>
			internal static bool Com2Address(ushort nAddress)
			{
				if ((0 <= nAddress) && (nAddress <= 8191))
				{
					return true;
				}
				return false;
			}
			/// <summary>
			/// Com2エリアのサイズの有効値チェック
			/// </summary>
			internal static bool Com2Size(ushort nSize)
			{
				if ((0 <= nSize) && (nSize <= 8192))
				{
					return true;
				}
				return false;
			}
			/// <summary>
			/// Com2エリアの有効値チェック
			/// </summary>
			internal static bool Com2Area(ushort nAddress, ushort nSize)
			{
				if (!Com2Address(nAddress))
				{
					return false;
				}
				else if (!Com2Size(nSize))
				{
					return false;
				}
				else if (!Com2Size((ushort)(nAddress + nSize)))
				{
					return false;
				}
				return true;
			}
			/// <summary>
			/// タイムアウト[ms]の有効値チェック
			/// </summary>
			internal static bool Timeout(uint nValue)
			{
				// The upper limit is 600,000 ms (10 minutes); 0 means no timeout.
				if ((uint.MinValue <= nValue) && (nValue <= 600000))
				{
					return true;
				}
				return false;
			}
			/// <summary>
			/// ビットの有効値チェック
			/// </summary>
			internal static bool Bit(byte nValue)
			{
				if ((byte.MinValue <= nValue) && (nValue <= 15))
				{
					return true;
				}
				return false;
			}
			/// <summary>
			/// タグ送信の遅延時間の有効値チェック
			/// </summary>
			internal static bool TagDelayTime(ushort nValue)
			{
				if ((0 <= nValue) && (nValue <= 1000))
				{
					return true;
				}
				return false;
			}
			/// <summary>
			/// バイトブロックアドレスの有効値チェック
			/// </summary>
			internal static bool ByteBlockAddress(ulong nAddress)
			{
				// Addresses 0..2097151 cover a 2M-unit space. Size must be at least 1, so an empty
				// block is invalid.
				if ((0 <= nAddress) && (nAddress <= 2097151))
				{
					return true;
				}
				return false;
			}
			/// <summary>
			/// バイトブロックサイズの有効値チェック
			/// </summary>
			internal static bool ByteBlockSize(ulong nSize)
			{
				if ((1 <= nSize) && (nSize <= 2097152))
				{
					return true;
				}
				return false;
			}
			/// <summary>
			/// バイトブロックアドレスサイズの有効値チェック
			/// </summary>
			internal static bool ByteBlockArea(uint nAddress, uint nSize)
			{
				if (!ByteBlockAddress(nAddress))
				{
					return false;
				}
				else if (!ByteBlockSize(nSize))
				{
					return false;
				}
				else if (!ByteBlockSize(nAddress + nSize))
				{
					return false;
				}
				return true;
			}
			/// <summary>
			/// ワードブロックアドレスの有効値チェック
			/// </summary>
			internal static bool WordBlockAddress(ulong nAddress)
			{
				if ((0 <= nAddress) && (nAddress <= 2097151))
				{
					return true;
				}
				return false;
			}
			/// <summary>
			/// ワードブロックサイズの有効値チェック
			/// </summary>
			internal static bool WordBlockSize(ulong nSize)
			{
				if ((1 <= nSize) && (nSize <= 2097152))
				{
					return true;
				}
				return false;
			}
			/// <summary>
			/// ワードブロックアドレスサイズの有効値チェック
			/// </summary>
			internal static bool WordBlockArea(uint nAddress, uint nSize)
			{
				if (!WordBlockAddress(nAddress))
				{
					return false;
				}
				else if (!WordBlockSize(nSize))
				{
					return false;
				}
				else if (!WordBlockSize(nAddress + nSize))
				{
					return false;
				}
				return true;
			}
			/// <summary>
			/// ユーザメッセージ番号の有効値チェック
			/// </summary>
			internal static bool UserMessageNo(ushort nMessageNo)
			{
				if ((0 <= nMessageNo) && (nMessageNo <= 59999))
				{
					return true;
				}
				return false;
			}
		}
	}
}
