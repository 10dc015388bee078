/*
 * Static helpers shared across the library: they compare DLL and driver return codes with their
 * normal constants, classify node numbers against Const values, read and change single bits of
 * 16-bit words, resolve host names and copy unmanaged bytes into managed arrays. The nested
 * IsValid class holds the parameter range checks, most of them inclusive tests against Const.MinV
 * and Const.MaxV bounds. Its Area checks chain the address, size and address-plus-size tests and
 * stop at the first one that fails.
 */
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
			// Compares the raw integer from the DLL call with Const.Dll.Return.Normal; any other
			// value, negative ones included, counts as an error.
			return nRtc.Equals(Const.Dll.Return.Normal);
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
            // Enum.IsDefined rejects integers cast into LinkStateEnum that match no named member,
            // so such a value is reported invalid.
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
			// Exact match with Const.Val.MonitorNodeNo; IsValid.NodeNo uses the same constant to
			// admit this number only in monitor mode.
			return nNodeNo.Equals(Const.Val.MonitorNodeNo);
		}
		/// <summary>
		/// ノード番号がマルチキャストノードかどうか
		/// </summary>
        internal static bool IsMultiNodeNo(byte nNodeNo)
		{
			return nNodeNo.Equals(Const.Val.MultiNodeNo);
		}

		public static bool GetBit(ushort nWord, byte nBit)
		{
			// The mask is 2 to the power nBit; for example nWord 0x0005 and nBit 2 give mask 4,
			// and 5 & 4 is nonzero, so the result is true.
			if ((nWord & (ushort)(Math.Pow(2, nBit))) == 0)
			{
				return false;
			}
			return true;

		}
		/// <summary>
		/// Dispatches to SetBitOn or SetBitOff; neither changes nWord in place, so the caller must
		/// keep the returned word.
		/// </summary>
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
			// The mask is all ones except bit nBit: for nBit 3 it is 65535 - 8 = 0xFFF7, so nWord
			// 0x000F becomes 0x0007.
			ushort nMask = (ushort)(ushort.MaxValue - (ushort)(Math.Pow(2, nBit)));
			return (ushort)(nWord & nMask);
		}
		public static string GetIPAddressFromHostName(string strHostName)
		{
			try
			{
                // Only the first address DNS returns is used; a string that is already an IP
                // address resolves to that same address.
                return Dns.GetHostAddresses(strHostName)[0].ToString();
                
			}
			catch
			{
				// Any failure, whether the lookup throws or an empty result is indexed at 0, falls
				// back to returning the input string unchanged, so callers get a string either
				// way.
				return strHostName;
			}
		}
		public static byte[] GetBytePtrToByteArr(IntPtr BytePtr, int nSize)
		{
			// Reads nSize bytes one by one from the unmanaged pointer at offsets 0 to nSize - 1;
			// nSize 0 gives an empty array and a negative nSize makes the allocation throw.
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
				// Rejects values that are not named LinkStateEnum members before the set-mode rule
				// below is tried.
				if (!Enum.IsDefined(typeof(LinkStateEnum), nValue))
				{
					return false;
				}
				else if ((bSet) && (nValue == LinkStateEnum.LinkInWait))
				{
					// When the state is being set, LinkInWait is refused even though it is a
					// defined state, so it passes only when bSet is false.
					return false;
				}
				return true;
			}
			/// <summary>
			/// ノード番号の有効値チェック[モードを考慮]
			/// </summary>
			internal static bool NodeNo(byte nNodeNo, bool bMonitor)
			{
				// Ordinary node numbers are checked inclusively against Const.MinV.NodeNo and
				// Const.MaxV.NodeNo; the monitor node number is accepted outside that range only
				// when bMonitor is true.
				if ((Const.MinV.NodeNo <= nNodeNo) && (nNodeNo <= Const.MaxV.NodeNo))
				{
					return true;
				}
				else if ((bMonitor) && (nNodeNo == Const.Val.MonitorNodeNo))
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
				if ((Const.MinV.TokenTime <= nValue) && (nValue <= Const.MaxV.TokenTime))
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
				if ((Const.MinV.MinFrameInterval <= nValue) && (nValue <= Const.MaxV.MinFrameInterval))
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
				if ((Const.MinV.Com1Address <= nAddress) && (nAddress <= Const.MaxV.Com1Address))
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
				if ((Const.MinV.Com1Size <= nSize) && (nSize <= Const.MaxV.Com1Size))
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
				// Each test is tried in order and the first failure returns false; the third test
				// runs the size-range check on the sum of address and size.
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
				if ((Const.MinV.Com2Address <= nAddress) && (nAddress <= Const.MaxV.Com2Address))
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
				if ((Const.MinV.Com2Size <= nSize) && (nSize <= Const.MaxV.Com2Size))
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
				// Same three-step chain as Com1Area, using the Com2 address and size bounds.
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
				if ((uint.MinValue <= nValue) && (nValue <= Const.MaxV.Timeout))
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
				if ((byte.MinValue <= nValue) && (nValue <= Const.MaxV.Bit))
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
				if ((Const.MinV.TagDelayTime <= nValue) && (nValue <= Const.MaxV.TagDelayTime))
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
				if ((Const.MinV.ByteBlockAddress <= nAddress) && (nAddress <= Const.MaxV.ByteBlockAddress))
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
				if ((Const.MinV.ByteBlockSize <= nSize) && (nSize <= Const.MaxV.ByteBlockSize))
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
				// The parameters are uint here while ByteBlockAddress and ByteBlockSize take
				// ulong, so each value, and the uint sum in the third test, widens implicitly for
				// the range tests.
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
				if ((Const.MinV.WordBlockAddress <= nAddress) && (nAddress <= Const.MaxV.WordBlockAddress))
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
				if ((Const.MinV.WordBlockSize <= nSize) && (nSize <= Const.MaxV.WordBlockSize))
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
				// Same chain as ByteBlockArea, against the word-block bounds in Const.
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
				if ((Const.MinV.UserMessageNo <= nMessageNo) && (nMessageNo <= Const.MaxV.UserMessageNo))
				{
					return true;
				}
				return false;
			}
		}
	}
}
