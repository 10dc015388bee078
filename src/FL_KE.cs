/*
 * Wraps the native FL-net library FL_KE.dll for the FLnetCtrl control. It declares the native
 * structures, entry points and callback signatures, converts managed arguments and return codes in
 * both directions, and routes every native callback to the owning control. The constructor runs
 * InitDLL, which attaches a link and registers the callback table. SetControl must be called
 * before anything logs or raises events, and Dispose or EndDll clears the callbacks and then
 * detaches. The link handle m_nDllLinkID and the delegate table m_oCallback are the state the
 * methods share. Outbound methods map native codes to ErrorNumberEnum or MethodReturnEnum or pass
 * them back as int, while callbacks raise control events or fill reply structures the library
 * hands in.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// Owns one attached native link and one registered callback table for its lifetime. Every
	/// public method catches its own exceptions, logs them through m_oControl and returns an
	/// InnerException-style code instead of throwing. The callback methods at the end run on calls
	/// from the library rather than on calls from the control.
	/// </summary>
	internal class FL_KE : IDisposable
	{
		#region Internal Struct

		/// <summary>
		/// One IP log entry: an address and its counter, both 32-bit unsigned values.
		/// GetMyNodeLogV3 and GetMeasureDataLog copy Address and Counter from each entry without a
		/// cast, because they are already uint.
		/// </summary>
		internal struct HFA_IP
		{
			public uint Address;
			public uint Counter;
		}
		/// <summary>
		/// Time followed by a table of IP entries laid out inline in the native block. SizeConst=10
		/// makes the marshaller produce a ten-element Log array on return, which is why the readers
		/// index Log[0] through Log[9] without checking the length.
		/// </summary>
		internal struct HFA_LOG_IP_V3
		{
			public uint Time;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=10)]
			public HFA_IP[] Log;
		}
		/// <summary>
		/// Cyclic error counters of the older log layout, five 32-bit signed ints in native order.
		/// GetMyNodeLog casts each to uint, so a negative value such as -1 would reach the managed
		/// log as 4294967295.
		/// </summary>
		internal struct LOG_Cyclic
		{
			public int RecvCyclicErr;
			public int CyclicAddrErr;
			public int CyclicCbnErr;
			public int CyclicTbnErr;
			public int CyclicBsizeErr;
		}
		/// <summary>
		/// The same five cyclic counters as LOG_Cyclic, in the same order, with RecvCyclicErrTime
		/// appended at the end. Only HFA_LOG_V3 embeds it. With no explicit offsets, field order
		/// alone decides the layout, so it must match the native structure exactly.
		/// </summary>
		internal struct HFA_LOG_Cyclic_V3
		{
			public int RecvCyclicErr;
			public int CyclicAddrErr;
			public int CyclicCbnErr;
			public int CyclicTbnErr;
			public int CyclicBsizeErr;
			public int RecvCyclicErrTime;
		}

		/// <summary>
		/// Send and receive frame counters, shared by both log layouts. The readers expose
		/// PeerToPeer as Unicast and Broadcast as Multicast in the managed log.
		/// </summary>
		internal struct LOG_Frame
		{
			public int SendToken;
			public int SendCyclic;
			public int SendPeerToPeer;
			public int SendBroadcast;
			public int RecvToken;
			public int RecvCyclic;
			public int RecvPeerToPeer;
			public int RecvBroadcast;
		}
		/// <summary>
		/// Message counters of the V3 log. Unlike LOG_Message, RefreshCycleTime sits between
		/// RetryOut and RecvErr, so the two structures are not interchangeable and each must keep
		/// its own order.
		/// </summary>
		internal struct HFA_LOG_Message_V3
		{
			public int Resend;
			public int RetryOut;
			public int RefreshCycleTime;
			public int RecvErr;
			public int SeqVerErr;
			public int SeqVerify;
			public int RecvMessageErrTime;
		}

		/// <summary>
		/// Message counters of the older log layout: five ints in this order, copied one by one
		/// into the managed log by GetMyNodeLog.
		/// </summary>
		internal struct LOG_Message
		{
			public int Resend;
			public int RetryOut;
			public int RecvErr;
			public int SeqVerErr;
			public int SeqVerify;
		}

		/// <summary>
		/// Acknowledgement error counters, used unchanged by both log layouts. The readers surface
		/// TransactionCodeErr under the managed name MsgNoErr.
		/// </summary>
		internal struct LOG_Ack
		{
			public int AckErr;
			public int VersionErr;
			public int SeqNoErr;
			public int NodeNoErr;
			public int TransactionCodeErr;
		}
		/// <summary>
		/// Token counters of the V3 log, with time and hold-time figures placed among the counts.
		/// The readers copy the fields by name, so the order matters only for matching the native
		/// layout.
		/// </summary>
		internal struct HFA_LOG_Token_V3
		{
			public int Conflict;
			public int Destroy;
			public int Retry;
			public int DestroyTime;
			public int RetryTime;
			public int KeepTimeoutTime;
			public int KeepTimeout;
			public int WatchTimeout;
			public int WatchTimeoutTime;
			public int MaxHoldTime;
			public int MinHoldTime;
			public int MaxHoldTimeDetect;
			public int HoldTimeMeasure;
			public int HoldTimeMeasureCount;
		}

		/// <summary>
		/// Token counters of the older log layout, five ints copied by name into the managed token
		/// log.
		/// </summary>
		internal struct LOG_Token
		{
			public int Conflict;
			public int Destroy;
			public int Retry;
			public int KeepTimeout;
			public int WatchTimeout;
		}

		/// <summary>
		/// Link counters shared by both log layouts. Both readers copy all six into the managed
		/// log, each cast from int to uint.
		/// </summary>
		internal struct LOG_Link
		{
			public int ElapseTime;
			public int WaitFrame;
			public int LinkIn;
			public int LinkOut;
			public int LinkOutBySkip;
			public int AnotherLinkOut;
		}

		/// <summary>
		/// Per-node character block. The struct sets no CharSet, so ANSI marshalling applies and
		/// each char takes one native byte, making the block 256 bytes. No reader copies it, but
		/// removing it would change the size of LOG and the offsets of User and IP in HFA_LOG_V3.
		/// </summary>
		internal struct LOG_Node
		{
			/// <summary>
			/// Fixes the array at 256 elements inline. The marshaller returns exactly this many
			/// characters, whatever the string content.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=256)]
			public char[] LinkIn;
		}

		/// <summary>
		/// Socket-level counters. The log readers copy SendData, SendSockErr, RecvData and
		/// RecvSockErr; the two NetErr counters are not carried into the managed log.
		/// </summary>
		internal struct LOG_Protocol
		{
			public int SendData;
			public int SendSockErr;
			public int SendNetErr;
			public int RecvData;
			public int RecvSockErr;
			public int RecvNetErr;
		}

		/// <summary>
		/// Sixteen 32-bit values inline within HFA_LOG_V3. No reader copies them, but they sit
		/// before IP, so removing them would shift where IP is read from.
		/// </summary>
		internal struct LOG_User
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=16)]
			public int[] Data;
		}

		/// <summary>
		/// Layout filled by HFA_GetMyNodeLog. The eight sub-blocks are embedded by value, so the
		/// marshaller lays them out as one contiguous block in this exact order.
		/// </summary>
		internal struct LOG
		{
			public LOG_Protocol Protocol;
			public LOG_Frame Frame;
			public LOG_Cyclic Cyclic;
			public LOG_Message Message;
			public LOG_Ack Ack;
			public LOG_Token Token;
			public LOG_Link Link;
			public LOG_Node Node;
		}
		/// <summary>
		/// Layout filled by HFA_GetMyNodeLogV3. It shares Protocol, Frame, Ack, Link and Node with
		/// LOG, but swaps in the V3 Cyclic, Message and Token blocks and appends User and IP. Its
		/// size and offsets therefore differ from LOG, and the two cannot be swapped.
		/// </summary>
		internal struct HFA_LOG_V3
		{
			public LOG_Protocol Protocol;
			public LOG_Frame Frame;
			public HFA_LOG_Cyclic_V3 Cyclic;
			public HFA_LOG_Message_V3 Message;
			public LOG_Ack Ack;
			public HFA_LOG_Token_V3 Token;
			public LOG_Link Link;
			public LOG_Node Node;
			public LOG_User User;
			public HFA_LOG_IP_V3 IP;
		}

		/// <summary>
		/// Token-time measurement result returned by HFA_OcxGetTokenTimeMeasureData and
		/// HFA_StopTokenTimeMeasure. GetMeasureTokenTime copies every field into LogTokenTime by
		/// name, each cast from int to uint.
		/// </summary>
		internal struct HFA_LOG_TOKENTIME
		{
			public int Destroy;
			public int DestroyTime;
			public int Retry;
			public int RetryTime;
			public int KeepTimeout;
			public int KeepTimeoutTime;
			public int WatchTimeout;
			public int WatchTimeoutTime;
			public int MaxHoldTime;
			public int MinHoldTime;
			public int MaxHoldTimeDetect;
			public int HoldTimeMeasure;
			public int HoldTimeMeasureCount;
			public int RefreshCycleTime;
			public int RecvCyclic;
			public int RecvCyclicErr;
			public int RecvCyclicErrTime;
			public int RecvMessageErr;
			public int RecvMessageErrTime;
		}

		/// <summary>
		/// Common memory addresses and sizes as delivered to CbRecvReqWriteNetParamFromSettingTool.
		/// That handler builds a CommonArea from all four values as they arrive, with no word/byte
		/// scaling.
		/// </summary>
		internal struct HFA_COMMON_MEMORY
		{
			public int Addr1;
			public int Size1;
			public int Addr2;
			public int Size2;
		}

		/// <summary>
		/// Node configuration delivered to CbRecvReqSetConfigParamFromSettingTool. Common1 is
		/// counted in bytes and halved by the handler, while Common2 is already in words. NodeName
		/// and LocalIP are fixed 10-byte and 20-byte fields inside the structure.
		/// </summary>
		internal struct HFA_CONFIG_PARAM
		{
			public int NodeNo;
			public int Common1Addr;
			public int Common1Bytes;
			public int Common2Addr;
			public int Common2Words;
			public int TokenWatchTime;
			public int MinFrameInterval;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=10)]
			public byte[] NodeName;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=20)]
			public byte[] LocalIP;
		}

		/// <summary>
		/// Network status filled by HFA_GetNetworkStatus. GetNetworkState narrows TokenOwner and
		/// MinFrameInterval to byte and the refresh-cycle fields to ushort, so only their low bits
		/// survive.
		/// </summary>
		internal struct NETWORK
		{
			public int TokenOwner;
			public int MinFrameInterval;
			public int MaxRefreshCycle;
			public int RefreshCycle;
			public int RefreshCycleHigh;
			public int RefreshCycleLow;
		}

		/// <summary>
		/// Reply structure passed by ref to the setting-tool callbacks. Result holds the result
		/// code, Data is a fixed 1024-byte area, and ErrBytes says how many leading Data bytes are
		/// error detail. Handlers write into Data in place, so the array keeps its marshalled
		/// length of 1024.
		/// </summary>
		internal struct HFA_REPLY_DATA
		{
			public int Result;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=1024)]
			public byte[] Data;
			public int ErrBytes;
		}

		/// <summary>
		/// Node status from HFA_GetNodeStatus. The three name fields are ten ANSI characters each,
		/// inline. Common1 values are byte-based and GetNodeState halves them to words; Common2
		/// values are taken as words.
		/// </summary>
		internal struct NODE
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=10)]
			public char[] VendorName;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=10)]
			public char[] MakerType;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=10)]
			public char[] NodeName;
			public int Common1Addr;
			public int Common1Size;
			public int Common2Addr;
			public int Common2Size;
			public int TokenTimeout;
			public int MaxRefreshCycle;
			public int RefreshCycle;
			public int MinFrameInterval;
			public int UpperStatus;
			public int LinkStatus;
			public int ProtocolVersion;
			public int MyNodeStatus;
		}

		/// <summary>
		/// Area selector plus a 16-bit address. With the default sequential layout, the marshaller
		/// aligns Address to a two-byte boundary after the one-byte Area, and that padding must
		/// match the native structure.
		/// </summary>
		internal struct HFA_ADDRESS
		{
			public byte Area;
			public ushort Address;
		}
		/// <summary>
		/// I/O mapping for one slave node: input and output data locations, their sizes and point
		/// counts, and the input and output status locations. SetIO, GetIO and
		/// CbRecvReqSetIOFromSettingTool copy it field by field to and from IOInfo.
		/// </summary>
		internal struct HFA_SLAVE_INFO
		{
			public byte NodeNo;
			public HFA_ADDRESS InDataAddress;
			public ushort InDataSize;
			public ushort InputPoint;
			public HFA_ADDRESS OutDataAddress;
			public ushort OutDataSize;
			public ushort OutputPoint;
			public HFA_ADDRESS InStatusAddress;
			public HFA_ADDRESS OutStatusAddress;
		}

		/// <summary>
		/// A count byte followed by a fixed table of slave entries. Only the first Number entries
		/// carry data. Managed code must allocate the full table before passing it in, as SetIO
		/// does, because the marshalled array must match SizeConst.
		/// </summary>
		internal struct HFA_SLAVES_INFO
		{
			public byte Number;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=249)]
			public HFA_SLAVE_INFO[] Infos;
		}

		internal struct HFA_SLAVE_POINT
		{
			public uint Point;
			public byte Extend;
		}

		/// <summary>
		/// Status block shared by input and output status: point counts, the master node number,
		/// three flags held as bytes, and two six-word arrays inline. The readers turn the flag
		/// bytes into bools with a nonzero test, and SetOutputStatus writes them back as 1 or 0.
		/// </summary>
		internal struct HFA_SLAVE_STATUS
		{
			public uint InputPoint;
			public uint OutputPoint;
			public ushort MasterNodeNo;
			public byte MasterOffOutput;
			public byte RemoteOffOutput;
			public byte RemoteOffInput;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)]
			public ushort[] FreeData;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)]
			public ushort[] GeneralPurpose;
		}

		/// <summary>
		/// Input status as read by HFA_GetInputStatus: a status number followed by the shared
		/// status block.
		/// </summary>
		internal struct HFA_SLAVE_INPUT_STATUS
		{
			public ushort StatusNo;
			public HFA_SLAVE_STATUS InputStatus;
		}

		/// <summary>
		/// Output status read by HFA_GetOutputStatus and written by HFA_SetOutputStatus.
		/// RemoteControl is a 16-bit flag that the wrappers map to and from bool.
		/// </summary>
		internal struct HFA_SLAVE_OUTPUT_STATUS
		{
			public ushort RemoteControl;
			public HFA_SLAVE_STATUS OutputStatus;
		}


		#endregion

		#region "DLL"

		/// <summary>
		/// Native entry points. None of them states a calling convention or character set, so the
		/// DllImport defaults apply. Arrays of blittable elements such as byte[] and ushort[] are
		/// pinned for the call and passed as pointers. HFA_LinkIn takes the three counts by
		/// reference and the IP buffer as a raw pointer; LinkIn reads all four back after the call.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern unsafe int HFA_LinkIn( IntPtr nLinkID, ref int nNodeNo, ref int nTokenTimer, ref int nMinFrameInterval,
			byte* pLocalIP );
		/// <summary>
		/// Leaves the network on the given link handle. LinkOut passes m_nDllLinkID.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_LinkOut( IntPtr nLinkID );

		/// <summary>
		/// Common-memory writes. Area 1 takes a byte count and byte data, and area 2 a word count
		/// and word data. The wrappers pass nAddrFlg as 1.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_WriteCommon1( int nStartAddr, int nBytes, byte[] pData, int nAddrFlg );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_WriteCommon2( int nStartAddr, int nWords, ushort[] pData, int nAddrFlg );
		/// <summary>
		/// Common-memory reads take raw pointers, so ReadCommon1 and ReadCommon2 can pin the
		/// caller's array with fixed and the library writes straight into it. Both wrappers pass
		/// node number 0 and flag 1.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern unsafe int HFA_ReadCommon1( int nStartAddr, int nBytes, byte* pData, int nAddrFlg, int nNodeNo );
		[DllImport("FL_KE.dll")]
		private static extern unsafe int HFA_ReadCommon2( int nStartAddr, int nWords, byte* pData, int nAddrFlg, int nNodeNo );

		/// <summary>
		/// Fills NODE through an out argument, so nothing in the caller's structure is sent to the
		/// library.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_GetNodeStatus( ref int nNodeNo, out NODE pNode );
		/// <summary>
		/// The node buffer receives one byte per node. GetNetworkState pins a
		/// Const.MaxV.NodeNo-byte array for it.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern unsafe int HFA_GetNetworkStatus( ref NETWORK pNetwork, byte* pNode );
		/// <summary>
		/// Local node log in the older layout; HFA_GetMyNodeLogV3 further down returns the V3
		/// layout.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_GetMyNodeLog( out LOG pLog );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_ClearMyNodeLog();

		/// <summary>
		/// Sets the local common areas. Area 1 arguments are in bytes and area 2 in words, matching
		/// the doubling that SetCommon does for area 1 only.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_SetCommon( int nCommon1Addr, int nCommon1Bytes, int nCommon2Addr, int nCommon2Words );
		/// <summary>
		/// Takes the node name as a byte array. SetNodeName encodes the string with the system
		/// default code page before calling.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_SetNodeName( byte[] pNodeName );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_SetCommonRefreshDegree( int nCommon1Mode, int nCommon1Addr, int nCommon1Bytes,
			int nCommon2Mode, int nCommon2Addr, int nCommon2Words );
		/// <summary>
		/// Sets the local run state. SetRunMode sends 1 for run and 0 for stop.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_SetControlEquipment( int nRunMode );

		/// <summary>
		/// Default join, V3 log, configuration, node number, common-area, name, token-time,
		/// frame-interval and IP accessors. Of these, GetMyNodeLogV3 is the one reached from the
		/// wrappers in this class.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_LinkInDefault( IntPtr LinkID );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_GetMyNodeLogV3( out HFA_LOG_V3 Log );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_SetConfigParam( ref HFA_CONFIG_PARAM Param );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_GetConfigParam( out HFA_CONFIG_PARAM Param );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_SetNodeNo( int NodeNo );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_GetNodeNo( out int NodeNo );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_GetCommon( out int Common1Addr, out int Common1Bytes, out int Common2Addr, out int Common2Words );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_GetNodeName( out byte[] NodeName );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_SetTokenWatchTime( int TokenTimer );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_GetTokenWatchTime( out int TokenTimer );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_SetMinFrameInterval( int MinFrameInterval );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_GetMinFrameInterval( out int MinFrameInterval );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_SetIP( byte[] LocalIP );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_GetIP( byte[] LocalIP );

		/// <summary>
		/// Requests sent to a remote node. The wrappers pass the native return value back
		/// unchanged; the reply content is delivered through the matching CbRecvRep* callback
		/// registered in SetCallback, not through these return values.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_ReqReadByteBlock( int nNodeNo, uint nStartAddr, uint nBytes );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_ReqWriteByteBlock( int nNodeNo, uint nStartAddr, uint nBytes, byte[] pData );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_ReqReadWordBlock( int nNodeNo, uint nStartAddr, uint nWords );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_ReqWriteWordBlock( int nNodeNo, uint nStartAddr, uint nWords, ushort[] pData );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_ReqReadNetParam( int nNodeNo );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_ReqWriteNetParam( int NodeNo, int Common1Addr, int Common1Bytes, int Common2Addr, int Common2Words, byte[] NodeName, int SetMask );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_ReqControlEquipment( int NodeNo, int Command );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_ReqReadProfile( int NodeNo );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_ReqReadLog( int NodeNo );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_ReqClearLog( int NodeNo );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_ReqEchoMessage( int NodeNo, int Bytes, byte[] Data );

		/// <summary>
		/// Replies to requests received from other nodes, called from the CbRecvReq* handlers
		/// before they return. The error buffer and its byte count travel together, so ErrBytes
		/// must describe the same array that is passed as Error.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_RepReadByteBlock( int NodeNo, int Result, uint StartAddr, int Bytes, byte[] Data, int ErrBytes, byte[] Error );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_RepWriteByteBlock( int NodeNo, int Result, uint StartAddr, int Bytes, int ErrBytes, byte[] Error );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_RepReadWordBlock( int NodeNo, int Result, uint StartAddr, int Words, byte[] Data, int ErrBytes, byte[] Error );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_RepWriteWordBlock( int NodeNo, int Result, uint StartAddr, int Bytes, int ErrBytes, byte[] Error );

		/// <summary>
		/// User message send, and vendor message request and reply. Vendor name and sub-code are
		/// fixed-width byte arrays that the wrappers cut with MidByte.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_SendTransparency( int NodeNo, int TransactionCode, int Bytes, byte[] Data );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_ReqVendorMessage( int NodeNo, byte[] VendorName, byte[] SubCode, int Bytes, byte[] Data );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_RepVendorMessage( int NodeNo, int Result, byte[] VendorName, byte[] SubCode, int Bytes, byte[] Data );
		/// <summary>
		/// Replies for network-parameter writes and run/stop control, used by RepWriteNetParam and
		/// RepRunStop with the reply detail as the error buffer.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_RepWriteNetParam( int NodeNo, int Result, int ErrBytes, byte[] Error );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_RepControlEquipment( int NodeNo, int Command, int Result, int ErrBytes, byte[] Error );

		/// <summary>
		/// Attach returns the link handle that InitDLL stores in m_nDllLinkID. Detach takes the
		/// same handle and is called by EndDll after the callbacks have been cleared.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_AttachLink( out IntPtr LinkID );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_DetachLink( IntPtr LinkID );

		/// <summary>
		/// Delegate table passed to HFA_SetCallbackV3 by ref. The marshaller turns each delegate
		/// field into a native function pointer, so field order must match the native callback
		/// table. A null field is passed as a null pointer; ReleaseCallback sets every field to
		/// null and registers the table again.
		/// </summary>
		internal struct CALLBACKFUNC
		{
			public CBF_LinkIn LinkIn;
			public CBF_LinkOut LinkOut;
			public CBF_CommonRefresh CommonRefresh;
			public CBF_LogClear LogClear;
			public CBF_RecvReqReadByteBlock RecvReqReadByteBlock;
			public CBF_RecvReqWriteByteBlock RecvReqWriteByteBlock;
			public CBF_RecvReqReadWordBlock RecvReqReadWordBlock;
			public CBF_RecvReqWriteWordBlock RecvReqWriteWordBlock;
			public CBF_RecvRepReadByteBlock RecvRepReadByteBlock;
			public CBF_RecvRepWriteByteBlock RecvRepWriteByteBlock;
			public CBF_RecvRepReadWordBlock RecvRepReadWordBlock;
			public CBF_RecvRepWriteWordBlock RecvRepWriteWordBlock;
			public CBF_RecvRepReadNetParam RecvRepReadNetParam;
			public CBF_RecvRepWriteNetParam RecvRepWriteNetParam;
			public CBF_RecvRepControlEquipment RecvRepControlEquipment;
			public CBF_RecvRepReadProfile RecvRepReadProfile;
			public CBF_RecvRepReadLog RecvRepReadLog;
			public CBF_RecvRepClearLog RecvRepClearLog;
			public CBF_RecvRepEchoMessage RecvRepEchoMessage;
			public CBF_RecvTransparency RecvTransparency;
			public CBF_LinkInTimeout LinkInTimeout;
			public CBF_SendTimeout SendTimeout;
			public CBF_ReplyTimeout ReplyTimeout;
			public CBF_SendComplete SendComplete;
			public CBF_Error Error;
			public CBF_RecvReqVendorMessage RecvReqVendorMessage;
			public CBF_RecvRepVendorMessage RecvRepVendorMessage;
			public CBF_RecvReqWriteNetParam RecvReqWriteNetParam;
			public CBF_RecvReqControlEquipment RecvReqControlEquipment;
			public CBF_LinkInSlave LinkInSlave;
			public CBF_LinkOutSlave LinkOutSlave;
			public CBF_InputDataRefresh InputDataRefresh;
			public CBF_InputStatusRefresh InputStatusRefresh;
			public CBF_ChangeTokenTimeMeasureStatus ChangeTokenTimeMeasureStatus;
			public CBF_ChangeDataLogMeasureStatus ChangeDataLogMeasureStatus;
			public CBF_RecvReqReadByteBlockFromSettingTool RecvReqReadByteBlockFromSettingTool;
			public CBF_RecvReqReadWordBlockFromSettingTool RecvReqReadWordBlockFromSettingTool;
			public CBF_RecvReqWriteByteBlockFromSettingTool RecvReqWriteByteBlockFromSettingTool;
			public CBF_RecvReqWriteWordBlockFromSettingTool RecvReqWriteWordBlockFromSettingTool;
			public CBF_RecvReqWriteNetParamFromSettingTool RecvReqWriteNetParamFromSettingTool;
			public CBF_RecvReqControlEquipmentFromSettingTool RecvReqControlEquipmentFromSettingTool;
			public CBF_RecvReqSetIOFromSettingTool RecvReqSetIOFromSettingTool;
			public CBF_RecvReqSetConfigParamFromSettingTool RecvReqSetConfigParamFromSettingTool;
			public CBF_RecvReqResetNodeFromSettingTool RecvReqResetNodeFromSettingTool;
		}

		/// <summary>
		/// Mask-based registration. The wrappers register through HFA_SetCallbackV3 instead, which
		/// takes the whole table and the link handle.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_SetCallback( IntPtr LinkID, int SetMask, ref CALLBACKFUNC Callback );
		/// <summary>
		/// Join, send and reply timeouts. SetTimeout passes its three arguments straight through.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_SetTimeout( int LinkIn, int Send, int Reply );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_DebugLog( int Logging );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_SetCallbackV3( IntPtr LinkID, ref CALLBACKFUNC Callback );

		/// <summary>
		/// Command server control over UDP and TCP. Start takes a local IP as bytes, and status
		/// fills a caller-supplied IP buffer.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_StartCmdServerUdp( byte[] LocalIP );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_StartCmdServerTcp( byte[] LocalIP );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_StopCmdServerUdp();
		[DllImport("FL_KE.dll")]
		private static extern int HFA_StopCmdServerTcp();
		[DllImport("FL_KE.dll")]
		private static extern int HFA_GetCmdServerUdpStatus( out int Status, byte[] LocalIP );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_GetCmdServerTcpStatus( out int Status, byte[] LocalIP );

		/// <summary>
		/// Token-time measurement. Start and stop return a measurement ID, and stop also returns
		/// the measured figures and a result code, all of which MeasureTokenTime discards.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_StartTokenTimeMeasure( out uint ID );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_StopTokenTimeMeasure( out HFA_LOG_TOKENTIME TokenSts, out uint ID, out int Result );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_GetTokenTimeMeasureStatus( out uint ID, out int Status );

		/// <summary>
		/// IP data-log measurement, with the same start, stop and status pattern as token-time
		/// measurement.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_StartDataLogMeasure( out uint ID );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_StopDataLogMeasure( out HFA_LOG_IP_V3 IPSts, out uint ID, out int Result );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_GetDataLogMeasureStatus( out uint ID, out int Status );

		/// <summary>
		/// Takes the slave table by ref and writes one error code per entry position into the
		/// caller's buffer. SetIO passes a 255-byte buffer.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_OcxSetIO( ref HFA_SLAVES_INFO IOInfo, byte[] Error );
		/// <summary>
		/// Reads back the slave table. The marshaller builds the 249-entry Infos array on return.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_GetIO( out HFA_SLAVES_INFO IOInfo );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_GetSlaveNodeLinkStatus( byte[] Node );
		/// <summary>
		/// Input data reads. Bit variants use one byte per bit in the caller's array and word
		/// variants one ushort per word. The random variants take an address array whose length the
		/// wrappers pass as Size.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_ReadInputData( int NodeNo, out HFA_ADDRESS Addr, out ushort Size, ushort[] Data );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_ReadInputBitData( int NodeNo, uint StartAddr, uint Size, byte[] Data );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_ReadInputWordData( int NodeNo, uint StartAddr, uint Size, ushort[] Data );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_ReadInputRandomBitData( int NodeNo, uint[] Addr, uint Size, byte[] Data );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_ReadInputRandomWordData( int NodeNo, uint[] Addr, uint Size, ushort[] Data );

		/// <summary>
		/// Output data reads and writes, with the same buffer rules as the input reads: one byte
		/// per bit, one ushort per word, and Size equal to the element count.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_ReadOutputData( int NodeNo, out HFA_ADDRESS Addr, out ushort Size, ushort[] Data );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_ReadOutputBitData( int NodeNo, uint StartAddr, uint Size, byte[] Data );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_ReadOutputWordData( int NodeNo, uint StartAddr, uint Size, ushort[] Data );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_ReadOutputRandomBitData( int NodeNo, uint[] Addr, uint Size, byte[] Data );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_ReadOutputRandomWordData( int NodeNo, uint[] Addr, uint Size, ushort[] Data );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_WriteOutputBitData( int NodeNo, uint StartAddr, uint Size, byte[] Data );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_WriteOutputWordData( int NodeNo, uint StartAddr, uint Size, ushort[] Data );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_WriteOutputRandomBitData( int NodeNo, uint[] Addr, uint Size, byte[] Data );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_WriteOutputRandomWordData( int NodeNo, uint[] Addr, uint Size, ushort[] Data );

		/// <summary>
		/// Slave status read and write. SetOutputStatus passes bPointFlg as the set mask, 1 or 0.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_GetInputStatus( int NodeNo, out HFA_SLAVE_INPUT_STATUS Status );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_GetOutputStatus( int NodeNo, out HFA_SLAVE_OUTPUT_STATUS Status );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_SetOutputStatus( int NodeNo, ref HFA_SLAVE_OUTPUT_STATUS Status, int SetMask );

		/// <summary>
		/// Miscellaneous queries. HFA_OcxGetMyNodeState feeds GetLinkState, HFA_OcxGetCommonInfo
		/// feeds GetCommonArea, and InitDLL checks HFA_GetProductMode.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_Reserved( int Param1, int Param2 );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_TestModule( int Param1, int Param2 );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_OcxGetMyNodeState();
		[DllImport("FL_KE.dll")]
		private static extern int HFA_OcxGetCommonInfo( int NodeNo, out int Com1Addr, out int Com1Size, out int Com2Addr, out int Com2Size );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_ClearNetworkStatus();
		[DllImport("FL_KE.dll")]
		private static extern int HFA_GetProductMode();
		[DllImport("FL_KE.dll")]
		private static extern int HFA_OcxIsValidSlaveNo( int SlaveNo );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_OcxGetTokenTimeMeasureData( out HFA_LOG_TOKENTIME TokenSts );
		[DllImport("FL_KE.dll")]
		private static extern int HFA_OcxGetDataLogMeasureData( out HFA_LOG_IP_V3 IPSts );

		/// <summary>
		/// Report whether each command server is running. GetCommandServerUdp and
		/// GetCommandServerTcp treat any nonzero value as running.
		/// </summary>
		[DllImport("FL_KE.dll")]
		private static extern int HFA_OcxIsCmdServerUdp();
		[DllImport("FL_KE.dll")]
		private static extern int HFA_OcxIsCmdServerTcp();

		#endregion

		#region "Callback Delegate"

	  /// <summary>
	  /// Callback signatures. No UnmanagedFunctionPointer attribute is given, so these delegates
	  /// use the platform default calling convention when marshalled, and their parameter types and
	  /// order must match what the library calls.
	  /// </summary>
	  internal delegate void CBF_LinkIn( int nNodeNo, int nReason );
	  internal delegate void CBF_LinkOut( int nNodeNo, int nReason );
	  internal delegate void CBF_CommonRefresh( int nNodeNo, int nArea, int nReason );
	  internal delegate void CBF_LogClear( int nNodeNo, int nReason );
	  internal delegate void CBF_RecvReqReadByteBlock( int nNodeNo, uint nAddr, int nBytes );
	  /// <summary>
	  /// Callbacks carrying data receive a raw pointer into memory supplied by the library together
	  /// with a length. The handlers read exactly that many bytes, and only while the callback
	  /// runs.
	  /// </summary>
	  internal unsafe delegate void CBF_RecvReqWriteByteBlock( int nNodeNo, uint nAddr, int nBytes, byte* pData );
	  internal delegate void CBF_RecvReqReadWordBlock( int nNodeNo, uint nAddr, int nWords );
	  internal unsafe delegate void CBF_RecvReqWriteWordBlock( int nNodeNo, uint nAddr, int nWords, byte* pData );
	  /// <summary>
	  /// Reply callbacks carry both a data pointer and a separate error pointer with its own byte
	  /// count. The handlers choose between them by result code.
	  /// </summary>
	  internal unsafe delegate void CBF_RecvRepReadByteBlock( int nNodeNo, int nResult, uint nAddr, int nBytes, byte* pData,
		  int nErrBytes, byte* pError );
	  internal unsafe delegate void CBF_RecvRepWriteByteBlock( int nNodeNo, int nResult, uint nAddr, int nBytes, int nErrBytes,
		  byte* pError );
	  internal unsafe delegate void CBF_RecvRepReadWordBlock( int nNodeNo, int nResult, uint nAddr, int nWords, byte* pData,
		  int nErrBytes, byte* pError );
	  internal unsafe delegate void CBF_RecvRepWriteWordBlock( int nNodeNo, int nResult, uint nAddr, int nWords, int nErrBytes,
		  byte* pError );
	  internal unsafe delegate void CBF_RecvRepReadNetParam( int nNodeNo, int nResult, int nErrBytes, byte* pError );
	  internal unsafe delegate void CBF_RecvRepWriteNetParam( int nNodeNo, int nResult, int nErrBytes, byte* pError );
	  internal unsafe delegate void CBF_RecvRepControlEquipment( int nNodeNo, int nCommand, int nResult, int nErrBytes,
		  byte* pError );
	  internal unsafe delegate void CBF_RecvRepReadProfile( int nNodeNo, int nResult, int nSize, byte* pData );
	  internal unsafe delegate void CBF_RecvRepReadLog( int nNodeNo, int nResult, int nSize, byte* pLog );
	  internal unsafe delegate void CBF_RecvRepClearLog( int nNodeNo, int nResult, int nErrBytes, byte* pError );
	  internal unsafe delegate void CBF_RecvRepEchoMessage( int nNodeNo, int nBytes, byte* pMessage );
	  internal unsafe delegate void CBF_RecvTransparency( int nNodeNo, int nTransactionCode, int nBytes,
		  byte* pMessage );
	  internal delegate void CBF_LinkInTimeout( int nNodeNo );
	  internal delegate void CBF_SendTimeout( int nNodeNo, int nTransactionCode );
	  internal delegate void CBF_ReplyTimeout( int nNodeNo, int nTransactionCode );
	  internal delegate void CBF_SendComplete( int nNodeNo, int nTransactionCode, int nResult );
	  internal delegate void CBF_Error( int nErrorCode, int nSpecCode );
	  /// <summary>
	  /// nMulti tells a multicast request (nonzero) from a unicast one (0). CbRecvReqVendorMessage
	  /// decides whether to reply based on it.
	  /// </summary>
	  internal unsafe delegate void CBF_RecvReqVendorMessage( int nNodeNo, int nMulti, byte* pVendorName, byte* pSubCode,
		  int nBytes, byte* pData );
	  internal unsafe delegate void CBF_RecvRepVendorMessage( int nNodeNo, int nResult, byte* pVendorName, byte* pSubCode,
		  int nBytes, byte* pData );
	  /// <summary>
	  /// The node name arrives as an IntPtr, and the handler reads Const.Val.NodeNameSize bytes
	  /// from it.
	  /// </summary>
	  internal delegate void CBF_RecvReqWriteNetParam( int NodeNo, int Common1Addr, int Common1Bytes, int Common2Addr,
	  int Common2Words, IntPtr NodeName, int SetMask );
	  internal delegate void CBF_RecvReqControlEquipment( int NodeNo, int Command );
	  internal delegate void CBF_LinkInSlave( int NodeNo, int Reason );
	  internal delegate void CBF_LinkOutSlave( int NodeNo );
	  internal delegate void CBF_InputDataRefresh( int NodeNo );
	  internal delegate void CBF_InputStatusRefresh( int NodeNo );
	  /// <summary>
	  /// Measurement status-change notifications. The handlers cast Status to MeasureStatusEnum and
	  /// treat any nonzero Sender as true.
	  /// </summary>
	  internal delegate void CBF_ChangeTokenTimeMeasureStatus( int Status, int Sender );
	  internal delegate void CBF_ChangeDataLogMeasureStatus( int Status, int Sender );
	  /// <summary>
	  /// Setting-tool callbacks receive HFA_REPLY_DATA by ref. The handler writes its answer into
	  /// that structure instead of sending it with a Rep* call.
	  /// </summary>
	  internal delegate void CBF_RecvReqReadByteBlockFromSettingTool( uint SettingToolAddr, uint Addr, int Bytes,
		  ref HFA_REPLY_DATA Data );
	  internal delegate void CBF_RecvReqWriteByteBlockFromSettingTool( uint SettingToolAddr, uint Addr, int Bytes,
		  IntPtr InData, ref HFA_REPLY_DATA OutData );
	  internal delegate void CBF_RecvReqReadWordBlockFromSettingTool( uint SettingToolAddr, uint Addr, int Words,
		  ref HFA_REPLY_DATA Data );
	  internal delegate void CBF_RecvReqWriteWordBlockFromSettingTool( uint SettingToolAddr, uint Addr, int Words,
		  IntPtr InData, ref HFA_REPLY_DATA OutData );
	  internal delegate void CBF_RecvReqWriteNetParamFromSettingTool( uint SettingToolAddr, ref HFA_COMMON_MEMORY CM,
		  IntPtr NodeName, int SetMask, ref HFA_REPLY_DATA Data, ref int Join );
	  internal delegate void CBF_RecvReqControlEquipmentFromSettingTool( uint SettingToolAddr, int Command,
		  ref HFA_REPLY_DATA Data );
	  /// <summary>
	  /// Setting-tool requests for I/O, configuration and reset. These report through the by-ref
	  /// Result and Join integers rather than a reply structure.
	  /// </summary>
	  internal delegate void CBF_RecvReqSetIOFromSettingTool( uint SettingToolAddr, ref HFA_SLAVES_INFO IO, ref int Result );
	  internal delegate void CBF_RecvReqSetConfigParamFromSettingTool( uint SettingToolAddr,
		  ref HFA_CONFIG_PARAM Config, int SetMask, ref int Result, ref int Join );
	  internal delegate void CBF_RecvReqResetNodeFromSettingTool( uint SettingToolAddr, ref int Result, ref int Join );

		#endregion

		#region "variable"

		/// <summary>
		/// Owning control, set by SetControl. Every logging path and every callback goes through
		/// it, so it must be assigned before any logged failure or callback can happen.
		/// </summary>
		private FLnetCtrl m_oControl;
		/// <summary>
		/// Link handle from HFA_AttachLink. It stays IntPtr.Zero until InitDLL attaches, and is
		/// then passed to LinkIn, LinkOut, callback registration and detach.
		/// </summary>
		private IntPtr m_nDllLinkID = IntPtr.Zero;
		/// <summary>
		/// Delegate table registered with the library. Holding it in a field keeps each delegate
		/// referenced while this instance lives, which managed delegates turned into function
		/// pointers need for as long as the library may call them.
		/// </summary>
		private CALLBACKFUNC m_oCallback;
		/// <summary>
		/// Set once Dispose(bool) has run, so EndDll is not repeated through that path.
		/// </summary>
		private bool m_bDisposed = false;

		#endregion

		#region "public method"

		/// <summary>
		/// Attaches and registers callbacks straight away. The bool from InitDLL is not stored, so
		/// a failed start shows a message box but still yields an instance.
		/// </summary>
		public FL_KE()
		{
			InitDLL();
		}

		/// <summary>
		/// Gives the wrapper its control. Logging and event delivery need this to have been called
		/// first.
		/// </summary>
		public void SetControl(FLnetCtrl oControl){
			m_oControl = oControl;
		}

		/// <summary>
		/// リソースの開放を行うクラスです。
		/// </summary>
		public void Dispose()
		{
			// Routes cleanup through Dispose(bool); GC.SuppressFinalize then stops the finalizer
			// from running it again.
			Dispose(true);
			// This object will be cleaned up by the Dispose method.
			// Therefore, you should call GC.SupressFinalize to
			// 提供されたインスタンスに対する作業が実行されないようにします。
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// EndDll runs only on the first call. The flag is set afterwards, so repeated Dispose
		/// calls, or the finalizer after a Dispose, do nothing. bDisposing does not change the work
		/// done.
		/// </summary>
		private void Dispose(bool bDisposing)
		{
			if (!m_bDisposed)
			{
				// Inner Dispose
				EndDll();
			}
			m_bDisposed = true;
		}
		/// <summary>
		/// Destructor 
		/// </summary>
		~FL_KE()
		{
			// Cleanup for an instance that was never disposed; it goes through the same EndDll
			// path.
			Dispose(false);
		}

		/// <summary>
		/// FL-netプロトコル通信ライブラリ初期化
		/// </summary>
		/// <returns>関数の正否</returns>
		/// <remarks></remarks>
		public bool InitDLL()
		{
			// The link is attached before SetCallback because registration uses m_nDllLinkID. Each
			// failure shows the same error dialog and returns false; an exception from any step
			// shows its message instead.
			try
			{
				// A nonzero product mode sets the global trial flag. A zero result leaves the flag
				// as it was rather than clearing it.
				if (HFA_GetProductMode() != 0)
				{
					Global.m_bTrialMode = true;
				}
				// Stores the new link handle in m_nDllLinkID. Library.IsDllNormal decides whether
				// the attach counts as success.
				int nResult = HFA_AttachLink(out m_nDllLinkID);
				if (!Library.IsDllNormal(nResult))
				{
					MessageBox.Show("FL-net通信ライブラリで初期化エラー(システムエラー)が発生しました。OSまたはFL-net Controlを再起動してください。", "FL-net Control for .NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				//Callback
				if(this.SetCallback() == false){
					// Registration failed, so the link stays attached but no callbacks are in
					// place. The caller only sees false.
					MessageBox.Show("FL-net通信ライブラリで初期化エラー(システムエラー)が発生しました。OSまたはFL-net Controlを再起動してください。", "FL-net Control for .NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
		
			} catch (Exception ex) {
				// Exceptions, including ones raised while logging inside SetCallback, land here
				// and are shown with their message.
				MessageBox.Show("FL-net通信ライブラリ初期化時に例外が発生しました。"+ System.Environment.NewLine +ex.Message, "FL-net Control for .NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Points every CALLBACKFUNC field at the matching Cb* method, then registers the whole
		/// table for the attached link in one call. Each method-group assignment creates a new
		/// delegate, and m_oCallback keeps those delegates alive. A failed registration or an
		/// exception is logged through m_oControl and returns false.
		/// </summary>
		private unsafe bool SetCallback()
		{
			int nResult;
			try
			{
				m_oCallback.LinkIn = CbLinkIn;
				m_oCallback.LinkOut = CbLinkOut;
				m_oCallback.CommonRefresh = CbCommonRefresh;
				m_oCallback.LogClear = CbLogClear;
				m_oCallback.RecvReqReadByteBlock = CbRecvReqReadByteBlock;
				m_oCallback.RecvReqWriteByteBlock = CbRecvReqWriteByteBlock;
				m_oCallback.RecvReqReadWordBlock = CbRecvReqReadWordBlock;
				m_oCallback.RecvReqWriteWordBlock = CbRecvReqWriteWordBlock;
				m_oCallback.RecvRepReadByteBlock = CbRecvRepReadByteBlock;
				m_oCallback.RecvRepWriteByteBlock = CbRecvRepWriteByteBlock;
				m_oCallback.RecvRepReadWordBlock = CbRecvRepReadWordBlock;
				m_oCallback.RecvRepWriteWordBlock = CbRecvRepWriteWordBlock;
				m_oCallback.RecvRepReadNetParam = CbRecvRepReadNetParam;
				m_oCallback.RecvRepWriteNetParam = CbRecvRepWriteNetParam;
				m_oCallback.RecvRepControlEquipment = CbRecvRepControlEquipment;
				m_oCallback.RecvRepReadProfile = CbRecvRepReadProfile;
				m_oCallback.RecvRepReadLog = CbRecvRepReadLog;
				m_oCallback.RecvRepClearLog = CbRecvRepClearLog;
				m_oCallback.RecvRepEchoMessage = CbRecvRepEchoMessage;
				m_oCallback.RecvTransparency = CbRecvTransparency;
				m_oCallback.LinkInTimeout = CbLinkInTimeout;
				m_oCallback.SendTimeout = CbSendTimeout;
				m_oCallback.ReplyTimeout = CbReplyTimeout;
				m_oCallback.SendComplete = CbSendComplete;
				m_oCallback.Error = CbError;
				m_oCallback.RecvReqVendorMessage = CbRecvReqVendorMessage;
				m_oCallback.RecvRepVendorMessage = CbRecvRepVendorMessage;
				m_oCallback.LinkInSlave = CbLinkInSlave;
				m_oCallback.LinkOutSlave = CbLinkOutSlave;
				m_oCallback.InputDataRefresh = CbInputDataRefresh;
				m_oCallback.InputStatusRefresh = CbInputStatusRefresh;
				m_oCallback.RecvReqWriteNetParam = CbRecvReqWriteNetParam;
				m_oCallback.RecvReqControlEquipment = CbRecvReqControlEquipment;
				m_oCallback.ChangeTokenTimeMeasureStatus = CbChangeTokenTimeMeasureStatus;
				m_oCallback.ChangeDataLogMeasureStatus = CbChangeDataLogMeasureStatus;
				m_oCallback.RecvReqReadByteBlockFromSettingTool = CbRecvReqReadByteBlockFromSettingTool;
				m_oCallback.RecvReqWriteByteBlockFromSettingTool = CbRecvReqWriteByteBlockFromSettingTool;
				m_oCallback.RecvReqReadWordBlockFromSettingTool = CbRecvReqReadWordBlockFromSettingTool;
				m_oCallback.RecvReqWriteWordBlockFromSettingTool = CbRecvReqWriteWordBlockFromSettingTool;
				m_oCallback.RecvReqWriteNetParamFromSettingTool = CbRecvReqWriteNetParamFromSettingTool;
				m_oCallback.RecvReqControlEquipmentFromSettingTool = CbRecvReqControlEquipmentFromSettingTool;
				m_oCallback.RecvReqSetIOFromSettingTool = CbRecvReqSetIOFromSettingTool;
				m_oCallback.RecvReqSetConfigParamFromSettingTool = CbRecvReqSetConfigParamFromSettingTool;
				m_oCallback.RecvReqResetNodeFromSettingTool = CbRecvReqResetNodeFromSettingTool;

				// The table is passed by ref, so the library receives function pointers for the
				// delegates currently stored in m_oCallback.
				nResult = HFA_SetCallbackV3(m_nDllLinkID, ref m_oCallback);
				if (!Library.IsDllNormal(nResult))
				{
					m_oControl.PutEventLogError("<FL_KE::SetCallback>HFA_SetCallback() failed[rtc=" + nResult.ToString() + "].");
					return false;
				}
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::SetCallback>", ex);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Mirror of SetCallback: clears every field and registers the now-empty table, so the
		/// library holds null pointers before EndDll detaches the link. Failure is logged only as a
		/// warning, and EndDll does not act on the result.
		/// </summary>
		private bool ReleaseCallback()
		{
			int nResult;
			try
			{
				m_oCallback.LinkIn = null;
				m_oCallback.LinkOut = null;
				m_oCallback.CommonRefresh = null;
				m_oCallback.LogClear = null;
				m_oCallback.RecvReqReadByteBlock = null;
				m_oCallback.RecvReqWriteByteBlock = null;
				m_oCallback.RecvReqReadWordBlock = null;
				m_oCallback.RecvReqWriteWordBlock = null;
				m_oCallback.RecvRepReadByteBlock = null;
				m_oCallback.RecvRepWriteByteBlock = null;
				m_oCallback.RecvRepReadWordBlock = null;
				m_oCallback.RecvRepWriteWordBlock = null;
				m_oCallback.RecvRepReadNetParam = null;
				m_oCallback.RecvRepWriteNetParam = null;
				m_oCallback.RecvRepControlEquipment = null;
				m_oCallback.RecvRepReadProfile = null;
				m_oCallback.RecvRepReadLog = null;
				m_oCallback.RecvRepClearLog = null;
				m_oCallback.RecvRepEchoMessage = null;
				m_oCallback.RecvTransparency = null;
				m_oCallback.LinkInTimeout = null;
				m_oCallback.SendTimeout = null;
				m_oCallback.ReplyTimeout = null;
				m_oCallback.SendComplete = null;
				m_oCallback.Error = null;
				m_oCallback.RecvReqVendorMessage = null;
				m_oCallback.RecvRepVendorMessage = null;
				m_oCallback.LinkInSlave = null;
				m_oCallback.LinkOutSlave = null;
				m_oCallback.InputDataRefresh = null;
				m_oCallback.InputStatusRefresh = null;
				m_oCallback.RecvReqWriteNetParam = null;
				m_oCallback.RecvReqControlEquipment = null;
				m_oCallback.ChangeTokenTimeMeasureStatus = null;
				m_oCallback.ChangeDataLogMeasureStatus = null;
				m_oCallback.RecvReqReadByteBlockFromSettingTool = null;
				m_oCallback.RecvReqWriteByteBlockFromSettingTool = null;
				m_oCallback.RecvReqReadWordBlockFromSettingTool = null;
				m_oCallback.RecvReqWriteWordBlockFromSettingTool = null;
				m_oCallback.RecvReqWriteNetParamFromSettingTool = null;
				m_oCallback.RecvReqControlEquipmentFromSettingTool = null;
				m_oCallback.RecvReqSetIOFromSettingTool = null;
				m_oCallback.RecvReqSetConfigParamFromSettingTool = null;
				m_oCallback.RecvReqResetNodeFromSettingTool = null;

				// Registering the nulled table is what actually withdraws the handlers from the
				// library; nulling the fields alone does not reach the native side.
				nResult = HFA_SetCallbackV3(m_nDllLinkID, ref m_oCallback);
				if (!Library.IsDllNormal(nResult))
				{
					m_oControl.PutEventLogWarn("<FL_KE::ReleaseCallback>HFA_SetCallback() failed[rtc=" + nResult.ToString() + "].");
					return false;
				}
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ReleaseCallback>", ex);
				return false;
			}
			return true;
		}

		/// <summary>
		/// FL-netプロトコル通信ライブラリ終了
		/// </summary>
		/// <remarks></remarks>
		public void EndDll()
		{
			// Callbacks are released first, while m_nDllLinkID is still attached, and then the
			// link is detached. A detach failure is only logged as a warning. EndDll can also be
			// called directly, and only Dispose(bool) tracks whether it has already run.
			int nResult;
			try
			{
				this.ReleaseCallback();

				nResult = HFA_DetachLink(m_nDllLinkID);
				if (!Library.IsDllNormal(nResult))
				{
					m_oControl.PutEventLogWarn("<FL_KE::EndDll>HFA_DetachLink() failed[rtc=" + nResult.ToString() + "].");
				}

			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ReleaseCallback>", ex);
			}
		}

		/// <summary>
		/// ネットワーク参加状態取得
		/// </summary>
		/// <returns>ネットワーク参加状態</returns>
		/// <remarks>ネットワーク参加状態(LinkIn state、LinkInWait state、LinkMonitor state、LinkOut state）を取得する。</remarks>
		public LinkStateEnum GetLinkState()
		{
			// In design mode the library is not queried and LinkOut is returned. Otherwise the
			// native state maps LinkIn, Monitor and LinkInWait to their enum values. Any other
			// code, including the link-out state, falls through to LinkOut, and so does an
			// exception.
			try
			{
				if (!m_oControl.IsDesignMode())
				{
					int nResult = HFA_OcxGetMyNodeState();
					switch (nResult)
					{
						case Const.Dll.MyNodeState.LinkIn:		//HFA_LINK_IN_STATE: LinkIn state
							return LinkStateEnum.LinkIn;
						case Const.Dll.MyNodeState.Monitor:		//HFA_LINK_MONITOR_STATE: LinkMonitor state
							return LinkStateEnum.LinkMonitor;
						case Const.Dll.MyNodeState.LinkInWait:		//HFA_LINK_IN_WAIT_STATE: LinkInWait state
							return LinkStateEnum.LinkInWait;
					}
				}
				//HFA_LINK_OUT_STATE: LinkOut state
				return LinkStateEnum.LinkOut;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::GetLinkState>", ex);
				return LinkStateEnum.LinkOut;
			}
		}
		/// <summary>
		/// ネットワーク参加中か取得
		/// </summary>
		/// <returns>ネットワーク参加中ならTrue</returns>
		/// <remarks>ネットワーク参加中かを判定する。</remarks>
		public bool IsLinkIn()
		{
			// LinkIn, LinkMonitor and LinkInWait all count as joined; only LinkOut gives false.
			return !(GetLinkState() == LinkStateEnum.LinkOut);
		}

		/// <summary>
		/// ネットワーク参加
		/// </summary>
		/// <param name="nNodeNo">ノード番号(1～254)</param>
		/// <param name="nTokenTime">トークン監視時間(1～255秒)</param>
		/// <param name="nMinFrameInterval">最小フレーム送信間隔(1～99ms)</param>
		/// <param name="sLocalIP">ローカルIPアドレス([[ddd.ddd.ddd.ddd+NULLで終わる文字列])</param>
		/// <returns>終了コード(ErrorNumber)</returns>
		/// <remarks></remarks>
		public ErrorNumberEnum LinkIn( ref byte nNodeNo, ref byte nTokenTime, ref byte nMinFrameInterval, ref string sLocalIP )
		{
			int nResult = 0;
			int nNodeNoRef = 0;
			int nTokenTimeRef = 0;
			int nMinFrameIntervalRef = 0;
			try
			{
				// The byte arguments are widened into ints for the by-ref native call and narrowed
				// back afterwards. The cast back keeps only the low eight bits, so a returned 300
				// would come back as 44.
				nNodeNoRef = nNodeNo;
				nTokenTimeRef = nTokenTime;
				nMinFrameIntervalRef = nMinFrameInterval;
				unsafe
				{
					// The IP string is encoded with the system default code page. MidByte then
					// takes Const.Val.IPAddressSize bytes from offset 0 as the buffer the library
					// receives.
					FLnetObject oLocalIP = sLocalIP;
					oLocalIP.Encoding = System.Text.Encoding.Default;
					byte[] byLocalIP = oLocalIP.MidByte(0, Const.Val.IPAddressSize);
					// The buffer stays pinned across both the call and the read-back, so the
					// library writes to the same bytes that are read afterwards.
					fixed (byte* p = byLocalIP)
					{
						nResult = HFA_LinkIn(m_nDllLinkID, ref nNodeNoRef, ref nTokenTimeRef, ref nMinFrameIntervalRef, p);
						// The caller's ref arguments are overwritten with whatever the library
						// left in the ints, even when the call failed.
						nNodeNo = (byte)nNodeNoRef;
						nTokenTime = (byte)nTokenTimeRef;
						nMinFrameInterval = (byte)nMinFrameIntervalRef;
						// The IP is read back from the same pinned buffer, IPAddressSize bytes,
						// and replaces the caller's string.
						FLnetObject oLocalIPResult = new FLnetObject(Const.Val.IPAddressSize, p);
						oLocalIPResult.Encoding = System.Text.Encoding.Default;
						sLocalIP = (string)oLocalIPResult;
					}
					// Already joined and already waiting both map to ErrorNumberEnum.LinkIn, and
					// an invalid parameter is reported as a local IP error. Codes not listed
					// become Unknown.
					switch (nResult)
					{
						case Const.Dll.Return.Normal:
							return ErrorNumberEnum.Normal;
						case Const.Dll.Return.AlreadyLinkIn:
						case Const.Dll.Return.AlreadyLinkWait:
							return ErrorNumberEnum.LinkIn;
						case Const.Dll.Return.InvalidIoSetting:
							return ErrorNumberEnum.IoSetting;
						case Const.Dll.Return.InvalidParameter:
							return ErrorNumberEnum.LocalIP;
						case Const.Dll.Return.Security:
							return ErrorNumberEnum.Security;
						case Const.Dll.Return.System:
							return ErrorNumberEnum.System;
						default:
							return ErrorNumberEnum.Unknown;
					}
				}
			}
			catch (Exception e1)
			{
				m_oControl.PutEventLogException("<FL_KE::LinkIn>", e1);
				return ErrorNumberEnum.InnerException;
			}
		}

		/// <summary>
		/// ネットワーク離脱
		/// </summary>
		/// <returns>終了コード(ErrorNumber)</returns>
		/// <remarks></remarks>
		public ErrorNumberEnum LinkOut()
		{
			int nResult = 0;
			try
			{
				nResult = HFA_LinkOut(m_nDllLinkID);
				// NotLinkIn becomes ErrorNumberEnum.LinkOut. InvalidParameter and unlisted codes
				// both become Unknown.
				switch (nResult)
				{
					case Const.Dll.Return.Normal:
						return ErrorNumberEnum.Normal;
					case Const.Dll.Return.InvalidParameter:
						//Invalid Parameter(HFA_LinkOut)
						return ErrorNumberEnum.Unknown;
					case Const.Dll.Return.NotLinkIn:
						//LinkOut
						return ErrorNumberEnum.LinkOut;
					default:
						//Invalid Parameter(HFA_LinkOut)
						return ErrorNumberEnum.Unknown;
				}
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::LinkOut>", ex);
				return ErrorNumberEnum.InnerException;
			}
		}

		/// <summary>
		/// 共通メモリ領域設定
		/// </summary>
		/// <param name="nAddress1">共通メモリ#1アドレス(0～0x1fff)</param>
		/// <param name="nSize1">共通メモリ#1サイズ(0～1024ワード)</param>
		/// <param name="nAddress2">共通メモリ#2アドレス(0～0x1fff)</param>
		/// <param name="nSize2">共通メモリ#2サイズ(0～384ワード)</param>
		/// <returns>終了コード(ErrorNumber)</returns>
		/// <remarks></remarks>
		public ErrorNumberEnum SetCommon( ushort nAddress1, ushort nSize1, ushort nAddress2, ushort nSize2 )
		{
			int nResult = 0;
			try
			{
				// Area 1 is given in words and the library takes bytes, so its address and size
				// are doubled; area 2 goes through in words unchanged. For example, nAddress1 =
				// 0x100 and nSize1 = 16 send 0x200 and 32. The ushort operands are promoted to int
				// before the multiply, so 0xFFFF doubles to 131070 without wrapping.
				nResult = HFA_SetCommon(nAddress1 * 2, nSize1 * 2, nAddress2, nSize2);
				// AlreadyLinkIn is reported as ErrorNumberEnum.LinkIn, an invalid parameter as
				// Value and a security code as Security; anything else becomes Unknown.
				switch (nResult)
				{
					case Const.Dll.Return.Normal:
						return ErrorNumberEnum.Normal;
					case Const.Dll.Return.AlreadyLinkIn:
						//Link IN
						return ErrorNumberEnum.LinkIn;
					case Const.Dll.Return.InvalidParameter:
						return ErrorNumberEnum.Value;
					case Const.Dll.Return.Security:
						return ErrorNumberEnum.Security;
					default:
						//エラーコード以外の処理
						return ErrorNumberEnum.Unknown;
				}
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::SetCommon>", ex);
				return ErrorNumberEnum.InnerException;
			}
		}
		/// <summary>
		/// 共通メモリ領域設定
		/// </summary>
		/// <param name="oArea">共通メモリ領域</param>
		/// <returns>終了コード(ErrorNumber)</returns>
		/// <remarks></remarks>
		public ErrorNumberEnum SetCommon( CommonArea oArea )
		{
			// Unpacks the CommonArea into the four-value overload, which does the word-to-byte
			// doubling for area 1.
			return SetCommon(oArea.Address1, oArea.Size1, oArea.Address2, oArea.Size2);
		}

		/// <summary>
		/// 共通メモリ情報取得
		/// </summary>
		/// <param name="nNodeNo">対象ノード番号(1～254)</param>
		/// <param name="oArea">共通メモリ領域</param>
		/// <returns>取得結果</returns>
		/// <remarks></remarks>
		public bool GetCommonArea( byte nNodeNo, CommonArea oArea )
		{
			try
			{
				int com1Addr, com1Size, com2Addr, com2Size;
				// Any native code other than Normal returns false and leaves oArea unchanged.
				if (HFA_OcxGetCommonInfo(nNodeNo, out com1Addr, out com1Size, out com2Addr, out com2Size) != Const.Dll.Return.Normal)
				{
					return false;
				}
				// Area 1 comes back in bytes and is halved with integer division, so an odd byte
				// count such as 33 becomes 16 words. Area 2 is already in words and is taken as
				// is.
				oArea.Address1 = (ushort)(com1Addr / 2);
				oArea.Size1 = (ushort)(com1Size / 2);
				oArea.Address2 = (ushort)(com2Addr);
				oArea.Size2 = (ushort)(com2Size);
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::GetCommonArea>", ex);
				return false;
			}
			return true;
		}

		/// <summary>
		/// 共通メモリ#1リード
		/// </summary>
		/// <param name="nAddress">共通メモリ#1アドレス(0～0x3ff)</param>
		/// <param name="nWords">共通メモリ#1ワード数(1～1024ワード)</param>
		/// <param name="byData">共通メモリリード値(Byte()[0～2047]）</param>
		/// <returns>メソッド処理戻り値</returns>
		/// <remarks></remarks>
		public unsafe MethodReturnEnum ReadCommon1( int nAddress, int nWords, ref byte[] byData )
		{
			try
			{
				int rtc;
				// The caller's array is pinned and the library writes straight into it, so it must
				// hold at least nWords * 2 bytes. Under fixed, a null or empty array gives a null
				// pointer.
				fixed (byte* pData = byData)
				{
					// Address and count are doubled from words to bytes; for example, address 0x10
					// with 4 words becomes byte address 0x20 and 8 bytes. The flag 1 and node
					// number 0 are fixed arguments.
					rtc = HFA_ReadCommon1(nAddress * 2, nWords * 2, pData, 1, 0);
				}
				// Codes 2, 5 and 8 are accepted as Normal together with Const.Dll.Return.Normal,
				// so the contents of byData are treated as a usable read for them. Codes 1, 3, 4,
				// -2 and any other code become Unknown.
				switch (rtc)
				{
          //HFA_NORMAL
					case Const.Dll.Return.Normal:
					case 2:
          case 5:         //Ver2.00 発信Timing不一致のため一部データだけが確定されている可能性を伝える
					case 8:         //HFA_UNSUPPORT  'V1.13R
						return MethodReturnEnum.Normal;
					case Const.Dll.Return.InvalidParameter:
						//Invalid Parameter(HFA_ReadCommon1)
						return MethodReturnEnum.InvalidParameter;
					case 1:         //HFA_ANOTHER_READ
					case 3:         //HFA_LINK_BUSY
					case 4:         //HFA_LINK_OUT
						//Invalid Status(HFA_ReadCommon1)
						return MethodReturnEnum.Unknown;
					case -2:        //HFA_SYNC_FAILED: V1.13以下のVC++
						return MethodReturnEnum.Unknown;
					default:
						//エラーコード以外の処理
						return MethodReturnEnum.Unknown;
				}
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ReadCommon1>", ex);
				return MethodReturnEnum.InnerException;
			}
		}

		/// <summary>
		/// 共通メモリ#1ライト
		/// </summary>
		/// <param name="nAddress">共通メモリ#1アドレス(0～0x3ff)</param>
		/// <param name="nWords">共通メモリ#1ワード数(1～1024ワード)</param>
		/// <param name="oData">共通メモリライト値(Byte()[0～nWords*2-1])</param>
		/// <returns>メソッド処理戻り値</returns>
		/// <remarks></remarks>
		public MethodReturnEnum WriteCommon1( int nAddress, int nWords, FLnetObject oData )
		{
			try
			{
				int rtc;
				// Address and word count are doubled to bytes as in ReadCommon1. The FLnetObject
				// is converted to a byte array for the call.
				rtc = HFA_WriteCommon1(nAddress * 2, nWords * 2, (byte[])oData, 1);
				// A native code equal to the numeric value of MethodReturnEnum.InvalidParameter,
				// or the code 2, is reported as InvalidParameter. On this write path, 2 is not
				// counted as success as it is on the reads.
				switch (rtc)
				{
					case Const.Dll.Return.Normal:
						//HFA_NORMAL
						return MethodReturnEnum.Normal;
					case (int)MethodReturnEnum.InvalidParameter:
					case 2:
						//Invalid Parameter(HFA_WriteCommon1)
						return MethodReturnEnum.InvalidParameter;
					default:
						//エラーコード以外の処理
						return MethodReturnEnum.Unknown;
				}
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::WriteCommon1>", ex);
				return MethodReturnEnum.InnerException;
			}
		}

		/// <summary>
		/// 共通メモリ#2リード
		/// </summary>
		/// <param name="nAddress">共通メモリ#2アドレス(0～0x1ff)</param>
		/// <param name="nWords">共通メモリ#2ワード数(1～384ワード)</param>
		/// <param name="byData">共通メモリリード値(Byte()[0～nWords*2-1])</param>
		/// <returns>メソッド処理戻り値</returns>
		/// <remarks></remarks>
		public unsafe MethodReturnEnum ReadCommon2( int nAddress, int nWords, ref byte[] byData )
		{
			try
			{
				int rtc;
				// Area 2 is word-addressed in the library, so address and count are passed as
				// given. The array must hold at least nWords * 2 bytes, and the result mapping
				// matches ReadCommon1.
				fixed (byte* pData = byData)
				{
					rtc = HFA_ReadCommon2(nAddress, nWords, pData, 1, 0);
				}
				switch (rtc)
				{
					case Const.Dll.Return.Normal:
						//HFA_NORMAL
					case 2:
						//HFA_CHANGE_INCOMPLETE
					case 5:         //Ver2.00 発信Timing不一致のため一部データだけが確定されている可能性を伝える
					case 8:         //HFA_UNSUPPORT  'V1.13R
						return MethodReturnEnum.Normal;
					case Const.Dll.Return.InvalidParameter:
						//Invalid Parameter(HFA_ReadCommon2)
						return MethodReturnEnum.InvalidParameter;
					case 1:         //HFA_ANOTHER_READ
					case 3:         //HFA_LINK_BUSY
					case 4:         //HFA_LINK_OUT
						//Invalid Status(HFA_ReadCommon2)
						return MethodReturnEnum.Unknown;
					case -2:        //HFA_SYNC_FAILED: V1.13以下のVC++
						return MethodReturnEnum.Unknown;
					default:
						//エラーコード以外の処理
						return MethodReturnEnum.Unknown;
				}
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ReadCommon2>", ex);
				return MethodReturnEnum.InnerException;
			}
		}

		/// <summary>
		/// 共通メモリ#2ライト
		/// </summary>
		/// <param name="nAddress">共通メモリ#2アドレス(0～0x1ff)</param>
		/// <param name="nWords">共通メモリ#2ワード数(1～384ワード)</param>
		/// <param name="oData">共通メモリライト値(Byte()[0～nWords*2-1])</param>
		/// <returns>メソッド処理戻り値</returns>
		/// <remarks></remarks>
		public MethodReturnEnum WriteCommon2( int nAddress, int nWords, FLnetObject oData )
		{
			try
			{
				int rtc;
				// The data is converted to a ushort array and passed with the word count as given.
				// nWords and the array length are not checked against each other here.
				rtc = HFA_WriteCommon2(nAddress, nWords, (ushort[])oData, 1);
				switch (rtc)
				{
					case Const.Dll.Return.Normal:
						//HFA_NORMAL
						return MethodReturnEnum.Normal;
					case (int)MethodReturnEnum.InvalidParameter:
					case 2:
						//Invalid Parameter(HFA_WriteCommon2)
						return MethodReturnEnum.InvalidParameter;
					default:
						//エラーコード以外の処理
						return MethodReturnEnum.Unknown;
				}
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::WriteCommon2>", ex);
				return MethodReturnEnum.InnerException;
			}
		}

		/// <summary>
		/// ノード名称設定
		/// </summary>
		/// <param name="sNodeName">ノード名称</param>
		/// <remarks></remarks>
		public void SetNodeName( string sNodeName )
		{
			try
			{
				int nResult;
				byte[] byNodeName;
				// The name is encoded with the system default code page before the call. The
				// native return code is not passed back, so only exceptions leave a trace, in the
				// log.
				FLnetObject nodeName = sNodeName;
				nodeName.Encoding = System.Text.Encoding.Default;
				byNodeName = (byte[])nodeName;
				nResult = HFA_SetNodeName(byNodeName);
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::SetNodeName>", ex);
			}
		}

		/// <summary>
		/// 機器種別（ランモード／ストップモード）設定
		/// </summary>
		/// <param name="bRunMode">True:ランモード／Flase:ストップモード</param>
		/// <remarks>機器種別の設定を行います。機器種別：ランモード（online）～ストップモード（offline）を設定する。</remarks>
		public void SetRunMode( bool bRunMode )
		{
			try
			{
				int nResult;
				// true is sent as 1 and false as 0. Like SetNodeName, this reports nothing back to
				// the caller.
				nResult = HFA_SetControlEquipment(bRunMode ? 1 : 0);
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::SetRunMode>", ex);
			}
		}

		/// <summary>
		/// HFA_Timeout_Callback()のマスク(TimeoutのCBF発火を止める)処理
		/// </summary>
		/// <param name="nLinkIn">LinkinTimeout時間の設定(5～120000秒)</param>
		/// <param name="nSend">送信Timeout時間の設定(100～30000ミリ秒)</param>
		/// <param name="nRecv">返信Timeout時間の設定(100～30000ミリ秒)</param>
		/// <returns>終了コード</returns>
		/// <remarks></remarks>
		public ErrorNumberEnum SetTimeout( int nLinkIn, int nSend, int nRecv )
		{
			int nResult;
			try
			{
				// Only Normal and AlreadyLinkIn are told apart; every other native code becomes
				// Unknown.
				nResult = HFA_SetTimeout(nLinkIn, nSend, nRecv);
				switch (nResult)
				{
					case Const.Dll.Return.Normal:
						//HFA_NORMAL
						return ErrorNumberEnum.Normal;
					case Const.Dll.Return.AlreadyLinkIn:
						//Invalid Status(HFA_SetTimeout):LinkIN
						return ErrorNumberEnum.LinkIn;
					default:
						//エラーコード以外の処理
						return ErrorNumberEnum.Unknown;
				}
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::SetTimeout>", ex);
				return ErrorNumberEnum.InnerException;
			}
		}

		///<summary>
		///ノード情報取得
		///</summary>
		///<param name="nNodeNo">対象ノード番号(1～254)</param>
		///<param name="oState">ノードステータス情報</param>
		///<returns>終了コード</returns>
		///<remarks></remarks>
		public int GetNodeState( byte nNodeNo, out NodeState oState )
		{
			// pNode is an out argument, so the char arrays set up here are not sent to the
			// library; on success the marshaller supplies the returned arrays.
			NODE pNode = default(NODE);
			pNode.VendorName = new char[Const.Val.VendorNameSize];
			pNode.MakerType = new char[Const.Val.MakerTypeSize];
			pNode.NodeName = new char[Const.Val.NodeNameSize];
			try
			{
				int nNodeNoRef = nNodeNo;
				// The native result is returned as is, and oState is filled from pNode whatever
				// that result is. Callers must check the return code before relying on oState.
				int nResult = HFA_GetNodeStatus(ref nNodeNoRef, out pNode);
				// new string(char[]) keeps every element, so a name shorter than its field keeps
				// its trailing NUL characters.
				oState.VendorName = new string(pNode.VendorName);
				oState.MakerType = new string(pNode.MakerType);
				oState.NodeName = new string(pNode.NodeName);
				// Common area 1 arrives in bytes and is halved to words; area 2 is taken as words.
				// Each value is narrowed to ushort.
				oState.Common = new CommonArea((ushort)(pNode.Common1Addr / 2), (ushort)(pNode.Common1Size / 2), (ushort)(pNode.Common2Addr), (ushort)(pNode.Common2Size));
				oState.TokenTime = (byte)pNode.TokenTimeout;
				oState.MaxRefreshCycle = (ushort)pNode.MaxRefreshCycle;
				oState.RefreshCycle = (ushort)pNode.RefreshCycle;
				oState.MinFrameInterval = (byte)pNode.MinFrameInterval;
				oState.UpperState = (ushort)pNode.UpperStatus;
				oState.LinkState = (byte)pNode.LinkStatus;
				oState.ProtocolVersion = (byte)pNode.ProtocolVersion;
				oState.MyNodeState = (byte)pNode.MyNodeStatus;
				return nResult;
			}
			catch (Exception ex)
			{
				oState = default(NodeState);
				m_oControl.PutEventLogException("<FL_KE::GetNodeState>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		///<summary>
		///ネットワーク情報取得
		///</summary>
		///<param name="oState">ネットワークステータス情報</param>
		///<param name="naNodes">ネットワーク参加状態</param>
		///<returns>終了コード</returns>
		///<remarks></remarks>
		public unsafe int GetNetworkState( ref NetworkState oState, ref NodeLinkStateEnum[] naNodes )
		{
			NETWORK pNetwork = default(NETWORK);
			// One byte per node, Const.MaxV.NodeNo bytes, written by the library through the
			// pinned pointer.
			byte[] byNodes = new byte[Const.MaxV.NodeNo];
			try
			{
				int nResult;
				fixed (byte* p = byNodes)
				{
					nResult = HFA_GetNetworkStatus(ref pNetwork, p);
				}
				//ネットワーク情報
				if (nResult == Const.Dll.Return.Normal)
				{
					// The network fields are copied only on Normal. For any other code, oState
					// keeps the values the caller passed in.
					oState.TokenOwner = (byte)pNetwork.TokenOwner;
					oState.MinFrameInterval = (byte)pNetwork.MinFrameInterval;
					oState.MaxRefreshCycle = (ushort)pNetwork.MaxRefreshCycle;
					oState.RefreshCycle = (ushort)pNetwork.RefreshCycle;
					oState.RefreshCycleHigh = (ushort)pNetwork.RefreshCycleHigh;
					oState.RefreshCycleLow = (ushort)pNetwork.RefreshCycleLow;
				}
				//ノードアドレス毎処理
				for (int i = 0; i < Const.MaxV.NodeNo; i++)
				{
					// The node loop runs even when the status call fails. Only the characters '1'
					// and '2' change an entry; any other byte leaves naNodes[i] as the caller
					// supplied it, so callers should reset the array first. naNodes must hold at
					// least Const.MaxV.NodeNo entries.
					switch (byNodes[i])
					{
						case (byte)'1':
							//Link IN
							naNodes[i] = NodeLinkStateEnum.LinkIn;
							break;
						case (byte)'2':
							//TM = 0 (Token Master only)
							naNodes[i] = NodeLinkStateEnum.InvalidTM;
							break;
					}
				}
				return nResult;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::GetNetworkState>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		/// <summary>
		/// ログ情報取得
		/// </summary>
		/// <param name="oLog">ログ情報</param>
		/// <returns>終了コード</returns>
		/// <remarks></remarks>
		public int GetMyNodeLog( out LogData oLog )
		{
			LOG pLog = default(LOG);
			try
			{
				int nResult;
				// oLog is filled from pLog whatever the native result. Each signed counter is cast
				// to uint, so -1 would read as 4294967295.
				nResult = HFA_GetMyNodeLog(out pLog);
				// Only the four data and socket-error counters are copied from the protocol block;
				// the NetErr counters and the Node block are left out.
				oLog.SendRecv.SendData = (uint)pLog.Protocol.SendData;
				oLog.SendRecv.SendSockErr = (uint)pLog.Protocol.SendSockErr;
				oLog.SendRecv.RecvData = (uint)pLog.Protocol.RecvData;
				oLog.SendRecv.RecvSockErr = (uint)pLog.Protocol.RecvSockErr;
				oLog.Frame.SendToken = (uint)pLog.Frame.SendToken;
				oLog.Frame.SendCyclic = (uint)pLog.Frame.SendCyclic;
				// PeerToPeer counts are stored as Unicast and Broadcast counts as Multicast.
				oLog.Frame.SendUnicast = (uint)pLog.Frame.SendPeerToPeer;
				oLog.Frame.SendMulticast = (uint)pLog.Frame.SendBroadcast;
				oLog.Frame.RecvToken = (uint)pLog.Frame.RecvToken;
				oLog.Frame.RecvCyclic = (uint)pLog.Frame.RecvCyclic;
				oLog.Frame.RecvUnicast = (uint)pLog.Frame.RecvPeerToPeer;
				oLog.Frame.RecvMulticast = (uint)pLog.Frame.RecvBroadcast;
				oLog.Cyclic.RecvErr = (uint)pLog.Cyclic.RecvCyclicErr;
				oLog.Cyclic.AddrErr = (uint)pLog.Cyclic.CyclicAddrErr;
				oLog.Cyclic.CbnErr = (uint)pLog.Cyclic.CyclicCbnErr;
				oLog.Cyclic.TbnErr = (uint)pLog.Cyclic.CyclicTbnErr;
				oLog.Cyclic.BsizeErr = (uint)pLog.Cyclic.CyclicBsizeErr;
				oLog.Message.Resend = (uint)pLog.Message.Resend;
				oLog.Message.RetryOut = (uint)pLog.Message.RetryOut;
				oLog.Message.RecvErr = (uint)pLog.Message.RecvErr;
				oLog.Message.SeqVerErr = (uint)pLog.Message.SeqVerErr;
				oLog.Message.SeqVerify = (uint)pLog.Message.SeqVerify;
				oLog.Ack.AckErr = (uint)pLog.Ack.AckErr;
				oLog.Ack.VersionErr = (uint)pLog.Ack.VersionErr;
				oLog.Ack.SeqNoErr = (uint)pLog.Ack.SeqNoErr;
				// The transaction-code error counter appears in the managed log as MsgNoErr.
				oLog.Ack.MsgNoErr = (uint)pLog.Ack.TransactionCodeErr;
				oLog.Token.Conflict = (uint)pLog.Token.Conflict;
				oLog.Token.Destroy = (uint)pLog.Token.Destroy;
				oLog.Token.Retry = (uint)pLog.Token.Retry;
				oLog.Token.KeepTimeout = (uint)pLog.Token.KeepTimeout;
				oLog.Token.WatchTimeout = (uint)pLog.Token.WatchTimeout;
				oLog.Link.ElapseTime = (uint)pLog.Link.ElapseTime;
				oLog.Link.WaitFrame = (uint)pLog.Link.WaitFrame;
				oLog.Link.LinkIn = (uint)pLog.Link.LinkIn;
				oLog.Link.LinkOut = (uint)pLog.Link.LinkOut;
				oLog.Link.LinkOutBySkip = (uint)pLog.Link.LinkOutBySkip;
				oLog.Link.AnotherLinkOut = (uint)pLog.Link.AnotherLinkOut;
				return nResult;
			}
			catch (Exception ex)
			{
				oLog = default(LogData);
				m_oControl.PutEventLogException("<FL_KE::GetMyNodeLog>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		/// <summary>
		/// ログ情報クリア
		/// </summary>
		/// <returns>終了コード</returns>
		/// <remarks></remarks>
		public int ClearMyNodeLog()
		{
			try
			{
				// The native code is returned unchanged; only an exception becomes InnerException.
				return HFA_ClearMyNodeLog();
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ClearMyNodeLog>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		///<summary>
		///メモリ領域リード要求送信
		///</summary>
		///<param name="nNodeNo">対象ノード番号(1～255)</param>
		///<param name="nStartAddr">対象アドレス(0x00000000～0x300003ff)</param>
		///<param name="nBytes">要求バイト数(1～2048)</param>
		///<returns>送信処理戻り値</returns>
		///<remarks></remarks>
		public int ReqReadByteBlock( int nNodeNo, uint nStartAddr, uint nBytes )
		{
			try
			{
				// Returns the native send code unchanged. The requested bytes are delivered
				// through CbRecvRepReadByteBlock, not through this return value.
				return HFA_ReqReadByteBlock(nNodeNo, nStartAddr, nBytes);
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ReqReadByteBlock>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		///<summary>
		///ワード列リード要求送信
		///</summary>
		///<param name="nNodeNo">対象ノード番号(1～255)</param>
		///<param name="nStartAddr">対象アドレス(0x00000000～0x30000200)</param>
		///<param name="nWords">要求バイト数(1～1024)</param>
		///<returns>送信処理戻り値</returns>
		///<remarks></remarks>
		public int ReqReadWordBlock( int nNodeNo, uint nStartAddr, uint nWords )
		{
			try
			{
				// Same as the byte request, but counted in words; the reply arrives through
				// CbRecvRepReadWordBlock.
				return HFA_ReqReadWordBlock(nNodeNo, nStartAddr, nWords);
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ReqReadWordBlock>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		///<summary>
		///メモリ領域ライト要求送信
		///</summary>
		///<param name="nNodeNo">対象ノード番号(1～255)</param>
		///<param name="nStartAddr">対象アドレス(0x00000000～0x300003ff)</param>
		///<param name="oData">送信データ(Byte型配列 0～2047)</param>
		///<returns>送信処理戻り値</returns>
		///<remarks></remarks>
		public int ReqWriteByteBlock( int nNodeNo, uint nStartAddr, FLnetObject oData )
		{
			byte[] byData;
			try
			{
				// The byte count sent is the converted array's length, so the whole FLnetObject
				// content is written starting at nStartAddr.
				byData = (byte[])oData;
				return HFA_ReqWriteByteBlock(nNodeNo, nStartAddr, (uint)byData.Length, byData);
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ReqWriteByteBlock>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		///<summary>
		///ワード列ライト要求送信
		///</summary>
		///<param name="nNodeNo">対象ノード番号(1～255)</param>
		///<param name="nStartAddr">対象アドレス(0x00000000～0x30000200)</param>
		///<param name="oData">送信データ(ushort型配列 0～1023)</param>
		///<returns>送信処理戻り値</returns>
		///<remarks></remarks>
		public int ReqWriteWordBlock( int nNodeNo, uint nStartAddr, FLnetObject oData )
		{
			ushort[] nData;
			try
			{
				// The word count sent is the ushort array's length; for example, three words write
				// addresses nStartAddr onward with three values.
				nData = (ushort[])oData;
				return HFA_ReqWriteWordBlock(nNodeNo, nStartAddr, (uint)nData.Length, nData);
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ReqWriteWordBlock>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		///<summary>
		///ネットワークパラメータ読込要求送信
		///</summary>
		///<param name="nNodeNo">対象ノード番号(1～255)</param>
		///<returns>送信処理戻り値</returns>
		///<remarks></remarks>
		public int ReqReadNetParam( int nNodeNo )
		{
			try
			{
				// The parameters read back are delivered through CbRecvRepReadNetParam.
				return HFA_ReqReadNetParam(nNodeNo);
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ReqReadNetParam>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		///<summary>
		///ネットワークパラメータ書込要求送信
		///</summary>
		///<param name="nNodeNo">対象ノード番号(1～255)</param>
		///<param name="nWriteItem">書込項目</param>
		///<param name="oCommon">共通メモリ領域</param>
		///<param name="sNodeName">ノード名称</param>
		///<returns>送信処理戻り値</returns>
		///<remarks></remarks>
		public int ReqWriteNetParam( byte nNodeNo, WriteNetParamEnum nWriteItem, CommonArea oCommon, string sNodeName )
		{
			try
			{
				// Area 1 is doubled from words to bytes and area 2 is sent in words, as in
				// SetCommon. nWriteItem is passed as the set mask that tells the remote node which
				// items to write.
				FLnetObject oName = sNodeName;
				byte[] bytName = (byte[])oName;
				return HFA_ReqWriteNetParam(nNodeNo, oCommon.Address1 * 2, oCommon.Size1 * 2, oCommon.Address2, oCommon.Size2, bytName, (int)nWriteItem);
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ReqWriteNetParam>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		///<summary>
		///機器動作状態変更要求送信
		///</summary>
		///<param name="nNodeNo">対象ノード番号(1～255)</param>
		///<param name="bRunCommand">変更内容(True:ラン False:ストップ)</param>
		///<returns>送信処理戻り値</returns>
		///<remarks></remarks>
		public int ReqRunStop( byte nNodeNo, bool bRunCommand )
		{
			try
			{
				// true is sent as run (1) and false as stop (0). CbRecvRepControlEquipment maps
				// any nonzero command back to true.
				return HFA_ReqControlEquipment(nNodeNo, bRunCommand ? 1 : 0);
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ReqRunStop>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		///<summary>
		///プロファイル読込要求送信
		///</summary>
		///<param name="nNodeNo">対象ノード番号(1～255)</param>
		///<returns>送信処理戻り値</returns>
		public int ReqProfileRead( byte nNodeNo )
		{
			try
			{
				// The profile comes back through CbRecvRepReadProfile.
				return HFA_ReqReadProfile(nNodeNo);
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ReqProfileRead>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		///<summary>
		///ログ読込要求送信
		///</summary>
		///<param name="nNodeNo">対象ノード番号(1～255)</param>
		///<returns>送信処理戻り値</returns>
		public int ReqLogRead( byte nNodeNo )
		{
			try
			{
				// The remote log comes back through CbRecvRepReadLog.
				return HFA_ReqReadLog(nNodeNo);
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ReqLogRead>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		///<summary>
		///ログ削除要求送信
		///</summary>
		///<param name="nNodeNo">対象ノード番号(1～255)</param>
		///<returns>送信処理戻り値</returns>
		public int ReqLogClear( byte nNodeNo )
		{
			try
			{
				// The result of the clear comes back through CbRecvRepClearLog.
				return HFA_ReqClearLog(nNodeNo);
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ReqLogClear>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		///<summary>
		///Echo通信要求送信
		///</summary>
		///<param name="nNodeNo">対象ノード番号(1～255)</param>
		///<param name="oData">送信データ(Byte型配列 0～255)</param>
		///<returns>送信処理戻り値</returns>
		public int ReqEchoMessage( byte nNodeNo, FLnetObject oData )
		{
			byte[] byData;
			try
			{
				// The payload length is taken from the converted array, and the echoed data comes
				// back through CbRecvRepEchoMessage.
				byData = (byte[])oData;
				return HFA_ReqEchoMessage(nNodeNo, byData.Length, byData);
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ReqEchoMessage>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		///<summary>
		///ユーザメッセージ送信
		///</summary>
		///<param name="nNodeNo">対象ノード番号(1～254)</param>
		///<param name="nMessageNo">MessageID(0～65535)</param>
		///<param name="oData">送信データ(Byte型配列 0～9999)</param>
		///<returns>送信処理終了値</returns>
		public int SendUserMessage( byte nNodeNo, ushort nMessageNo, FLnetObject oData )
		{
			byte[] byData;
			try
			{
				// The message number travels as the transaction code. On the receiving side,
				// CbRecvTransparency narrows a received transaction code back to a ushort message
				// number.
				byData = (byte[])oData;
				return HFA_SendTransparency(nNodeNo, nMessageNo, byData.Length, byData);
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::SendUserMessage>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}
		
		///<summary>
		///ベンダメッセージ要求送信
		///</summary>
		///<param name="nNodeNo">対象ノード番号(1～254)</param>
		///<param name="oVendorName">ベンダ名</param>
		///<param name="oSubCode">サブコード</param>
		///<param name="oData">送信データ</param>
		///<returns>送信処理終了値</returns>
		public int ReqVendorMessage( byte nNodeNo, FLnetObject oVendorName, FLnetObject oSubCode, FLnetObject oData )
		{
			byte[] byVendorName, bySubCode, byData;
			try
			{
				// The vendor name and sub-code are cut to fixed widths with MidByte from offset 0:
				// Const.Val.VendorNameSize and Const.Val.SubCodeSize bytes.
				byVendorName = oVendorName.MidByte(0, Const.Val.VendorNameSize);
				bySubCode = oSubCode.MidByte(0, Const.Val.SubCodeSize);
				byData = (byte[])oData;
				return HFA_ReqVendorMessage(nNodeNo, byVendorName, bySubCode, byData.Length, byData);
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ReqVendorMessage>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		///<summary>
		///ベンダメッセージ返信送信
		///</summary>
		///<param name="nNodeNo">対象ノード番号(1～254)</param>
		///<param name="nResult">返信内容</param>
		///<param name="oVendorName">ベンダ名</param>
		///<param name="oSubCode">サブコード</param>
		///<param name="oData">送信データ</param>
		///<returns>送信処理終了値</returns>
		public int RepVendorMessage( byte nNodeNo, ReplyMessageResultEnum nResult, FLnetObject oVendorName, FLnetObject oSubCode, FLnetObject oData )
		{
			byte[] byVendorName, bySubCode, byData;
			try
			{
				// Same fixed-width cuts as ReqVendorMessage. CbRecvReqVendorMessage also uses this
				// method to decline a request with NotSupport and empty data.
				byVendorName = oVendorName.MidByte(0, Const.Val.VendorNameSize);
				bySubCode = oSubCode.MidByte(0, Const.Val.SubCodeSize);
				byData = (byte[])oData;
				return HFA_RepVendorMessage(nNodeNo, (int)nResult, byVendorName, bySubCode, byData.Length, byData);
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::RepVendorMessage>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		///<summary>
		///トークン周回時間測定状態変更要求送信
		///</summary>
		///<param name="bStatus">True:測定開始 False:測定終了</param>
		///<returns>送信終了値</returns>
		public int MeasureTokenTime( bool bStatus )
		{
			HFA_LOG_TOKENTIME oTokenSts;
			uint oID;
			int oResult;
			int rtc;
			try
			{
				// One method serves both start and stop. The ID, and on stop the measured figures
				// and result code, are discarded; the figures are read separately through
				// GetMeasureTokenTime.
				if (bStatus)
				{
                    //true：測定開始指示
					rtc = HFA_StartTokenTimeMeasure(out oID);
				}
				else
				{
					rtc = HFA_StopTokenTimeMeasure(out oTokenSts, out oID, out oResult);
				}
				return rtc;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::MeasureTokenTime>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		///<summary>
		///トークン周回時間測定状態確認
		///</summary>
		///<param name="bStatus">True:測定中 False:測定終了</param>
		///<returns>送信終了値</returns>
		public int GetMeasureTokenTimeStatus( out bool bStatus )
		{
			try
			{
				uint oID;
				int oStatus;
				// The measurement ID is discarded, and any nonzero status counts as measuring.
				int rtc = HFA_GetTokenTimeMeasureStatus(out oID, out oStatus);
				bStatus = oStatus != 0;
				return rtc;
			}
			catch (Exception ex)
			{
				bStatus = false;
				m_oControl.PutEventLogException("<FL_KE::GetMeasureTokenTimeStatus>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		///<summary>
		///IPログ測定状態変更要求送信
		///</summary>
		///<param name="bStatus">True:測定開始 False:測定終了</param>
		///<returns>送信終了値</returns>
		public int MeasureDataLog( bool bStatus )
		{
			HFA_LOG_IP_V3 oDataSts;
			uint oID;
			int oResult;
			int rtc;
			try
			{
				// Same start and stop pattern as MeasureTokenTime. The stop results are discarded
				// and read later through GetMeasureDataLog.
				if (bStatus)
				{
                    //true：測定開始指示
					rtc = HFA_StartDataLogMeasure(out oID);
				}
				else
				{
					rtc = HFA_StopDataLogMeasure(out oDataSts, out oID, out oResult);
				}
				return rtc;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::MeasureDataLog>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		///<summary>
		///IPログ測定状態確認
		///</summary>
		///<param name="bStatus">True:測定中 False:測定終了</param>
		///<returns>送信終了値</returns>
		public int GetMeasureDataLogStatus( out bool bStatus )
		{
			try
			{
				uint oID;
				int oStatus;
				// Any nonzero status counts as measuring; the ID is not returned.
				int rtc = HFA_GetDataLogMeasureStatus(out oID, out oStatus);
				bStatus = oStatus != 0;
				return rtc;
			}
			catch (Exception ex)
			{
				bStatus = false;
				m_oControl.PutEventLogException("<FL_KE::GetMeasureDataLogStatus>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		///<summary>
		///コマンドサーバUDP起動・停止
		///</summary>
		///<param name="bStatus">True:起動 False:停止</param>
		///<param name="oIP">IPアドレス</param>
		///<returns>待機処理終了値</returns>
		public int CommandServerUdp( bool bStatus, FLnetObject oIP )
		{
			try
			{
				int rtc;
				// Start passes oIP converted to bytes; stop ignores oIP.
				if (bStatus)
				{
					rtc = HFA_StartCmdServerUdp((byte[])oIP);
				}
				else
				{
					rtc = HFA_StopCmdServerUdp();
				}
				return rtc;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::CommandServerUdp>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}
		///<summary>
		///コマンドサーバUDP状態取得
		///</summary>
		///<param name="bStatus">True:起動 False:停止</param>
		public void GetCommandServerUdp( out bool bStatus )
		{
			try
			{
				// Any nonzero result from the library counts as running.
				bStatus = HFA_OcxIsCmdServerUdp() != 0;
			}
			catch (Exception ex)
			{
				bStatus = false;
				m_oControl.PutEventLogException("<FL_KE::GetCommandServerUdp>", ex);
			}
		}

		///<summary>
		///コマンドサーバ（FL-net Crl／UDP）起動しているローカルホスト情報を取得。未起動時は非聴受け状態値。
		///</summary>
		///<param name="sLocalIP">[IPアドレス]</param>
		public void GetCommandServerUdpIP( ref string sLocalIP )
		{
			try
			{
				int nStatus;
				// The status value and the return code are not used. The string is built from the
				// whole IPAddressSize buffer, decoded with the default code page.
				byte[] byLocalIP = new byte[Const.Val.IPAddressSize];
				HFA_GetCmdServerUdpStatus(out nStatus, byLocalIP);
				FLnetObject oLocalIP = new FLnetObject(byLocalIP);
				oLocalIP.Encoding = System.Text.Encoding.Default;
				sLocalIP = (string)oLocalIP;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::GetCommandServerUdpIP>", ex);
			}
		}
    
		///<summary>
		///コマンドサーバTCP起動・停止
		///</summary>
		///<param name="bStatus">True:起動 False:停止</param>
		///<param name="oIP">IPアドレス</param>
		///<returns>待機処理終了値</returns>
		public int CommandServerTcp( bool bStatus, FLnetObject oIP )
		{
			try
			{
				int rtc;
				// Same as CommandServerUdp, for the TCP server.
				if (bStatus)
				{
					rtc = HFA_StartCmdServerTcp((byte[])oIP);
				}
				else
				{
					rtc = HFA_StopCmdServerTcp();
				}
				return rtc;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::CommandServerTcp>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		///<summary>
		///コマンドサーバTCP状態取得
		///</summary>
		///<param name="bStatus">True:起動 False:停止</param>
		public void GetCommandServerTcp( out bool bStatus )
		{
			try
			{
				// Any nonzero result counts as running.
				bStatus = HFA_OcxIsCmdServerTcp() != 0;
			}
			catch (Exception ex)
			{
				bStatus = false;
				m_oControl.PutEventLogException("<FL_KE::GetCommandServerTcp>", ex);
			}
		}

		///<summary>
		///コマンドサーバ（FL-net Crl／TCP）起動しているローカルホスト情報を取得。未起動時は非聴受け状態値。
		///</summary>
		///<param name="sLocalIP">[IPアドレス]</param>
		public void GetCommandServerTcpIP( ref string sLocalIP )
		{
			try
			{
				int nStatus;
				// Same as the UDP variant: the string is decoded from the whole IPAddressSize
				// buffer and the status is not used.
				byte[] byLocalIP = new byte[Const.Val.IPAddressSize];
				HFA_GetCmdServerTcpStatus(out nStatus, byLocalIP);
				FLnetObject oLocalIP = new FLnetObject(byLocalIP);
				oLocalIP.Encoding = System.Text.Encoding.Default;
				sLocalIP = (string)oLocalIP;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::GetCommandServerTcpIP>", ex);
			}
		}
 
		public int GetLinkInSlaves(ref SlaveLinkStateEnum[] eNodes)
		{
			try
			{
				// One byte per node. Entries are written only when the native call returns Normal,
				// and then every entry up to Const.MaxV.NodeNo is set, so eNodes must hold at
				// least that many.
				byte[] naNodes = new byte[Const.MaxV.NodeNo];
				int nResult = HFA_GetSlaveNodeLinkStatus(naNodes);
				if (nResult == Const.Dll.Return.Normal)
				{
					//ノードアドレス毎処理
					for (int i = 0; i < Const.MaxV.NodeNo; i++)
					{
						// 0 marks a slave that has left the link and 1 a slave that has joined; 2
						// or any other value marks the node as not a slave.
						switch (naNodes[i])
						{
							case 0:
								//スレーブノード（Link離脱）
								eNodes[i] = SlaveLinkStateEnum.LinkOut;
								break;
							case 1:
								//スレーブノード（Link参加）
								eNodes[i] = SlaveLinkStateEnum.LinkIn;
								break;
							case 2:
							default:
								//スレーブノード以外
								eNodes[i] = SlaveLinkStateEnum.NotSlave;
								break;
						}
					}
				}
				return nResult;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::GetLinkInSlaves>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		public int GetMyNodeLogV3(out LogDataV3 oLog)
		{
			HFA_LOG_V3 pLog = default(HFA_LOG_V3);
			try
			{
				int nResult;
				// Same copying as GetMyNodeLog but from the V3 layout, plus the V3 time fields.
				// oLog is filled whatever the native result.
				nResult = HFA_GetMyNodeLogV3(out pLog);
				oLog.SendRecv.SendData = (uint)pLog.Protocol.SendData;
				oLog.SendRecv.SendSockErr = (uint)pLog.Protocol.SendSockErr;
				oLog.SendRecv.RecvData = (uint)pLog.Protocol.RecvData;
				oLog.SendRecv.RecvSockErr = (uint)pLog.Protocol.RecvSockErr;
				oLog.Frame.SendToken = (uint)pLog.Frame.SendToken;
				oLog.Frame.SendCyclic = (uint)pLog.Frame.SendCyclic;
				oLog.Frame.SendUnicast = (uint)pLog.Frame.SendPeerToPeer;
				oLog.Frame.SendMulticast = (uint)pLog.Frame.SendBroadcast;
				oLog.Frame.RecvToken = (uint)pLog.Frame.RecvToken;
				oLog.Frame.RecvCyclic = (uint)pLog.Frame.RecvCyclic;
				oLog.Frame.RecvUnicast = (uint)pLog.Frame.RecvPeerToPeer;
				oLog.Frame.RecvMulticast = (uint)pLog.Frame.RecvBroadcast;
				oLog.Cyclic.RecvErr = (uint)pLog.Cyclic.RecvCyclicErr;
				oLog.Cyclic.AddrErr = (uint)pLog.Cyclic.CyclicAddrErr;
				oLog.Cyclic.CbnErr = (uint)pLog.Cyclic.CyclicCbnErr;
				oLog.Cyclic.TbnErr = (uint)pLog.Cyclic.CyclicTbnErr;
				oLog.Cyclic.BsizeErr = (uint)pLog.Cyclic.CyclicBsizeErr;
				oLog.Cyclic.RecvCyclicErrTime = (uint)pLog.Cyclic.RecvCyclicErrTime;
				oLog.Message.Resend = (uint)pLog.Message.Resend;
				oLog.Message.RetryOut = (uint)pLog.Message.RetryOut;
				oLog.Message.RecvErr = (uint)pLog.Message.RecvErr;
				oLog.Message.SeqVerErr = (uint)pLog.Message.SeqVerErr;
				oLog.Message.SeqVerify = (uint)pLog.Message.SeqVerify;
				oLog.Message.RecvMessageErrTime = (uint)pLog.Message.RecvMessageErrTime;
				oLog.Message.RefreshCycleTime = (uint)pLog.Message.RefreshCycleTime;
				oLog.Ack.AckErr = (uint)pLog.Ack.AckErr;
				oLog.Ack.VersionErr = (uint)pLog.Ack.VersionErr;
				oLog.Ack.SeqNoErr = (uint)pLog.Ack.SeqNoErr;
				oLog.Ack.MsgNoErr = (uint)pLog.Ack.TransactionCodeErr;
				oLog.Token.Conflict = (uint)pLog.Token.Conflict;
				oLog.Token.Destroy = (uint)pLog.Token.Destroy;
				oLog.Token.Retry = (uint)pLog.Token.Retry;
				oLog.Token.KeepTimeout = (uint)pLog.Token.KeepTimeout;
				oLog.Token.WatchTimeout = (uint)pLog.Token.WatchTimeout;
				oLog.Token.DestroyTime = (uint)pLog.Token.DestroyTime;
				oLog.Token.HoldTimeMeasure = (uint)pLog.Token.HoldTimeMeasure;
				oLog.Token.HoldTimeMeasureCount = (uint)pLog.Token.HoldTimeMeasureCount;
				oLog.Token.KeepTimeoutTime = (uint)pLog.Token.KeepTimeoutTime;
				oLog.Token.MaxHoldTime = (uint)pLog.Token.MaxHoldTime;
				oLog.Token.MaxHoldTimeDetect = (uint)pLog.Token.MaxHoldTimeDetect;
				oLog.Token.MinHoldTime = (uint)pLog.Token.MinHoldTime;
				oLog.Token.RetryTime = (uint)pLog.Token.RetryTime;
				oLog.Token.WatchTimeoutTime = (uint)pLog.Token.WatchTimeoutTime;
				oLog.Link.ElapseTime = (uint)pLog.Link.ElapseTime;
				oLog.Link.WaitFrame = (uint)pLog.Link.WaitFrame;
				oLog.Link.LinkIn = (uint)pLog.Link.LinkIn;
				oLog.Link.LinkOut = (uint)pLog.Link.LinkOut;
				oLog.Link.LinkOutBySkip = (uint)pLog.Link.LinkOutBySkip;
				oLog.Link.AnotherLinkOut = (uint)pLog.Link.AnotherLinkOut;
				// Log holds ten entries because of SizeConst=10, so entry 0 becomes Ip1 and entry
				// 9 becomes Ip10. Address and Counter are already uint and are copied without a
				// cast.
				oLog.IP.Time = pLog.IP.Time;
				oLog.IP.Ip1Address = pLog.IP.Log[0].Address;
				oLog.IP.Ip1Count = pLog.IP.Log[0].Counter;
				oLog.IP.Ip2Address = pLog.IP.Log[1].Address;
				oLog.IP.Ip2Count = pLog.IP.Log[1].Counter;
				oLog.IP.Ip3Address = pLog.IP.Log[2].Address;
				oLog.IP.Ip3Count = pLog.IP.Log[2].Counter;
				oLog.IP.Ip4Address = pLog.IP.Log[3].Address;
				oLog.IP.Ip4Count = pLog.IP.Log[3].Counter;
				oLog.IP.Ip5Address = pLog.IP.Log[4].Address;
				oLog.IP.Ip5Count = pLog.IP.Log[4].Counter;
				oLog.IP.Ip6Address = pLog.IP.Log[5].Address;
				oLog.IP.Ip6Count = pLog.IP.Log[5].Counter;
				oLog.IP.Ip7Address = pLog.IP.Log[6].Address;
				oLog.IP.Ip7Count = pLog.IP.Log[6].Counter;
				oLog.IP.Ip8Address = pLog.IP.Log[7].Address;
				oLog.IP.Ip8Count = pLog.IP.Log[7].Counter;
				oLog.IP.Ip9Address = pLog.IP.Log[8].Address;
				oLog.IP.Ip9Count = pLog.IP.Log[8].Counter;
				oLog.IP.Ip10Address = pLog.IP.Log[9].Address;
				oLog.IP.Ip10Count = pLog.IP.Log[9].Counter;
				return nResult;
			}
			catch (Exception ex)
			{
				oLog = default(LogDataV3);
				m_oControl.PutEventLogException("<FL_KE::GetMyNodeLogV3>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		///<summary>
		///トークン周回時間測定ログ情報取得
		///</summary>
		///<param name="oLog">ログデータ</param>
		///<returns>終了コード</returns>
		public int GetMeasureTokenTime( out LogTokenTime oLog )
		{
			HFA_LOG_TOKENTIME pLog = default(HFA_LOG_TOKENTIME);
			try
			{
				int nResult;
				// Reads the last token-time measurement. Every field is cast from int to uint and
				// copied whatever the native result.
				nResult = HFA_OcxGetTokenTimeMeasureData(out pLog);
				oLog.Destroy = (uint)pLog.Destroy;
				oLog.DestroyTime = (uint)pLog.DestroyTime;
				oLog.HoldTimeMeasure = (uint)pLog.HoldTimeMeasure;
				oLog.HoldTimeMeasureCount = (uint)pLog.HoldTimeMeasureCount;
				oLog.KeepTimeout = (uint)pLog.KeepTimeout;
				oLog.KeepTimeoutTime = (uint)pLog.KeepTimeoutTime;
				oLog.MaxHoldTime = (uint)pLog.MaxHoldTime;
				oLog.MaxHoldTimeDetect = (uint)pLog.MaxHoldTimeDetect;
				oLog.MinHoldTime = (uint)pLog.MinHoldTime;
				oLog.RecvCyclic = (uint)pLog.RecvCyclic;
				oLog.RecvCyclicErr = (uint)pLog.RecvCyclicErr;
				oLog.RecvCyclicErrTime = (uint)pLog.RecvCyclicErrTime;
				oLog.RecvMessageErr = (uint)pLog.RecvMessageErr;
				oLog.RecvMessageErrTime = (uint)pLog.RecvMessageErrTime;
				oLog.RefreshCycleTime = (uint)pLog.RefreshCycleTime;
				oLog.Retry = (uint)pLog.Retry;
				oLog.RetryTime = (uint)pLog.RetryTime;
				oLog.WatchTimeout = (uint)pLog.WatchTimeout;
				oLog.WatchTimeoutTime = (uint)pLog.WatchTimeoutTime;
				return nResult;
			}
			catch (Exception ex)
			{
				oLog = default(LogTokenTime);
				m_oControl.PutEventLogException("<FL_KE::GetMeasureTokenTime>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		///<summary>
		///IPログ測定ログ情報取得
		///</summary>
		///<param name="oLog">ログデータ</param>
		///<returns>終了コード</returns>
		public int GetMeasureDataLog( out LogIPV3 oLog )
		{
			HFA_LOG_IP_V3 pLog = default(HFA_LOG_IP_V3);
			try
			{
				int nResult;
				// Reads the last IP data-log measurement into the flattened Ip1 to Ip10 fields,
				// entry 0 first, whatever the native result.
				nResult = HFA_OcxGetDataLogMeasureData(out pLog);
				oLog.Time = pLog.Time;
				oLog.Ip1Address = pLog.Log[0].Address;
				oLog.Ip1Count = pLog.Log[0].Counter;
				oLog.Ip2Address = pLog.Log[1].Address;
				oLog.Ip2Count = pLog.Log[1].Counter;
				oLog.Ip3Address = pLog.Log[2].Address;
				oLog.Ip3Count = pLog.Log[2].Counter;
				oLog.Ip4Address = pLog.Log[3].Address;
				oLog.Ip4Count = pLog.Log[3].Counter;
				oLog.Ip5Address = pLog.Log[4].Address;
				oLog.Ip5Count = pLog.Log[4].Counter;
				oLog.Ip6Address = pLog.Log[5].Address;
				oLog.Ip6Count = pLog.Log[5].Counter;
				oLog.Ip7Address = pLog.Log[6].Address;
				oLog.Ip7Count = pLog.Log[6].Counter;
				oLog.Ip8Address = pLog.Log[7].Address;
				oLog.Ip8Count = pLog.Log[7].Counter;
				oLog.Ip9Address = pLog.Log[8].Address;
				oLog.Ip9Count = pLog.Log[8].Counter;
				oLog.Ip10Address = pLog.Log[9].Address;
				oLog.Ip10Count = pLog.Log[9].Counter;
				return nResult;
			}
			catch (Exception ex)
			{
				oLog = default(LogIPV3);
				m_oControl.PutEventLogException("<FL_KE::GetMeasureDataLog>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		///<summary>
		///ネットワークパラメータ書込要求(設定専用ツールアドレス対応)返信送信
		///</summary>
		///<param name="nNodeNo">対象ノード番号(1～255)</param>
		///<param name="nResult">返信内容</param>
		///<param name="oData">応答データ</param>
		///<returns>送信処理戻り値</returns>
		public int RepWriteNetParam( byte nNodeNo, ReplyMessageResultEnum nResult, FLnetObject oData )
		{
			byte[] byData;
			try
			{
				// oData goes out as the reply detail, with its length passed as the error byte
				// count.
				byData = (byte[])oData;
				return HFA_RepWriteNetParam(nNodeNo, (int)nResult, byData.Length, byData);
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::RepWriteNetParam>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}
		
		///<summary>
		///機器動作状態変更要求(設定専用ツールアドレス対応)返信送信
		///</summary>
		///<param name="nNodeNo">対象ノード番号(1～255)</param>
		///<param name="bRunCommand">True:ラン False:ストップ</param>
		///<param name="nResult">返信内容</param>
		///<param name="oData">応答データ</param>
		///<returns>送信処理戻り値</returns>
		public int RepRunStop( byte nNodeNo, bool bRunCommand, ReplyMessageResultEnum nResult, FLnetObject oData )
		{
			byte[] byData;
			try
			{
				// The run flag is sent as 1 or 0 along with the result; oData and its length form
				// the reply detail.
				byData = (byte[])oData;
				return HFA_RepControlEquipment(nNodeNo, bRunCommand ? 1 : 0, (int)nResult, byData.Length, byData);
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::RepRunStop>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		/// <summary>
		/// Input Output Data read by bit
		/// </summary>
		/// <param name="nNodeNo">Node No.(1～254)</param>
		/// <param name="iStartAddr">Start address(0x00000000～0x30003ff)</param>
		/// <param name="iSize">Data size (1～2048)</param>
		/// <param name="bData">Response</param>
		/// <returns>Return value of method</returns>
		public MethodReturnEnum ReadInputBitData( byte nNodeNo, uint iStartAddr, uint iSize, out bool[] bData )
		{
			// bData starts empty, so failure paths return a zero-length array rather than null.
			bData = new bool[0];
			try
			{
				// The library writes one byte per bit into this buffer. An iSize of 0 gives an
				// empty buffer and, on success, an empty result.
				byte[] pData = new byte[iSize];
				int nRC = HFA_ReadInputBitData(nNodeNo, iStartAddr, iSize, pData);
				// Normal, 2, 5 and 8 fall through to the copy and are reported as Normal.
				// InvalidParameter is passed on. Codes 1, 3, 4 and any other code jump to default
				// and become Unknown, leaving bData empty.
				switch (nRC)
				{
					case Const.Dll.Return.Normal:
						//HFA_NORMAL
						break;
					case 2:
						//HFA_CHANGE_INCOMPLETE
						break;
					case 5:
						//HFA_CHANGE_INCOMPLETE
						break;
					case Const.Dll.Return.InvalidParameter:
						//Invalid Parameter(HFA_ReadInputBitData)
						return MethodReturnEnum.InvalidParameter;
					case 1:
						//HFA_ANOTHER_READ
						goto default;
					case 3:
						//HFA_LINK_BUSY
						goto default;
					case 4:
						//HFA_LINK_OUT
						goto default;
					case 8:
						//HFA_UNSUPPORT
						break;
					default:
						//Invalid Status(HFA_ReadInputBitData)
						return MethodReturnEnum.Unknown;
				}
				// Each nonzero byte becomes true; for example, the buffer {0, 1, 2} gives {false,
				// true, true}.
				bData = new bool[iSize];
				for (int i = 0; i < iSize; i++)
				{
					bData[i] = pData[i] != 0;
				}
				return MethodReturnEnum.Normal;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ReadInputBitData>", ex);
				return MethodReturnEnum.InnerException;
			}
		}

		/// <summary>
		/// Input Output Data read by word
		/// </summary>
		/// <param name="nNodeNo">Node No.(1～254)</param>
		/// <param name="iStartAddr">Start address(0x00000000～0x30000200)</param>
		/// <param name="iSize">Response data size(1～1024)</param>
		/// <param name="nData">Response</param>
		/// <returns>Return value of method</returns>
		public MethodReturnEnum ReadInputWordData( byte nNodeNo, uint iStartAddr, uint iSize, out ushort[] nData )
		{
			nData = new ushort[0];
			try
			{
				// One ushort per word. The result mapping matches ReadInputBitData, and on success
				// the caller gets a copy of this buffer.
				ushort[] pData = new ushort[iSize];
				int nRC = HFA_ReadInputWordData(nNodeNo, iStartAddr, iSize, pData);
				switch (nRC)
				{
					case Const.Dll.Return.Normal:
						//HFA_NORMAL
						break;
					case 2:
						//HFA_CHANGE_INCOMPLETE
						break;
					case 5:
						//HFA_CHANGE_INCOMPLETE
						break;
					case Const.Dll.Return.InvalidParameter:
						//Invalid Parameter(HFA_ReadInputWordData)
						return MethodReturnEnum.InvalidParameter;
					case 1:
						//HFA_ANOTHER_READ
						goto default;
					case 3:
						//HFA_LINK_BUSY
						goto default;
					case 4:
						//HFA_LINK_OUT
						goto default;
					case 8:
						//HFA_UNSUPPORT
						break;
					default:
						//Invalid Status(HFA_ReadInputWordData)
						return MethodReturnEnum.Unknown;
				}
				//配列複製して返す
				nData = (ushort[])pData.Clone();
				return MethodReturnEnum.Normal;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ReadInputWordData>", ex);
				return MethodReturnEnum.InnerException;
			}
		}

		/// <summary>
		/// Input Output Data read by random bit
		/// </summary>
		/// <param name="nNodeNo">Node No.(1～254)</param>
		/// <param name="iAddr">Read address(0x00000000～0x30000fff)</param>
		/// <param name="bData">Response</param>
		/// <returns>Return value of method</returns>
		public MethodReturnEnum ReadInputRandomBitData( byte nNodeNo, uint[] iAddr, out bool[] bData )
		{
			bData = new bool[0];
			try
			{
				//引数チェック
				if (iAddr == null || iAddr.Length == 0)
				{
					//引数エラー
					return MethodReturnEnum.InvalidParameter;
				}
				// One byte per requested address. The address array length is the count sent to
				// the library, so on success bData has exactly iAddr.Length entries, matched to
				// the addresses by index.
				byte[] pData = new byte[iAddr.Length];
				int nRC = HFA_ReadInputRandomBitData(nNodeNo, iAddr, (uint)iAddr.Length, pData);
				switch (nRC)
				{
					case Const.Dll.Return.Normal:
						//HFA_NORMAL
						break;
					case 2:
						//HFA_CHANGE_INCOMPLETE
						break;
					case 5:
						//HFA_CHANGE_INCOMPLETE
						break;
					case Const.Dll.Return.InvalidParameter:
						//Invalid Parameter(HFA_ReadInputRandomBitData)
						return MethodReturnEnum.InvalidParameter;
					case 1:
						//HFA_ANOTHER_READ
						goto default;
					case 3:
						//HFA_LINK_BUSY
						goto default;
					case 4:
						//HFA_LINK_OUT
						goto default;
					case 8:
						//HFA_UNSUPPORT
						break;
					default:
						//Invalid Status(HFA_ReadInputRandomBitData)
						return MethodReturnEnum.Unknown;
				}
				bData = new bool[iAddr.Length];
				for (int i = 0; i < iAddr.Length; i++)
				{
					bData[i] = pData[i] != 0;
				}
				return MethodReturnEnum.Normal;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ReadInputRandomBitData>", ex);
				return MethodReturnEnum.InnerException;
			}
		}

		/// <summary>
		/// Input Output Data read by random word
		/// </summary>
		/// <param name="nNodeNo">Node No.(1～254)</param>
		/// <param name="iAddr">Read address(0x00000000～0x30000bff)</param>
		/// <param name="nData">Response</param>
		/// <returns>Return value of method</returns>
		public MethodReturnEnum ReadInputRandomWordData( byte nNodeNo, uint[] iAddr, out ushort[] nData )
		{
			nData = new ushort[0];
			try
			{
				//引数チェック
				if (iAddr == null || iAddr.Length == 0)
				{
					//引数エラー
					return MethodReturnEnum.InvalidParameter;
				}
				// One word per requested address, matched by index; for example, iAddr {0x10,
				// 0x20} gives nData[0] for 0x10 and nData[1] for 0x20.
				ushort[] pData = new ushort[iAddr.Length];
				int nRC = HFA_ReadInputRandomWordData(nNodeNo, iAddr, (uint)iAddr.Length, pData);
				switch (nRC)
				{
					case Const.Dll.Return.Normal:
						//HFA_NORMAL
						break;
					case 2:
						//HFA_CHANGE_INCOMPLETE
						break;
					case 5:
						//HFA_CHANGE_INCOMPLETE
						break;
					case Const.Dll.Return.InvalidParameter:
						//Invalid Parameter(HFA_ReadInputRandomWordData)
						return MethodReturnEnum.InvalidParameter;
					case 1:
						//HFA_ANOTHER_READ
						goto default;
					case 3:
						//HFA_LINK_BUSY
						goto default;
					case 4:
						//HFA_LINK_OUT
						goto default;
					case 8:
						//HFA_UNSUPPORT
						break;
					default:
						//Invalid Status(HFA_ReadInputRandomWordData)
						return MethodReturnEnum.Unknown;
				}
				//配列複製して返す
				nData = (ushort[])pData.Clone();
				return MethodReturnEnum.Normal;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ReadInputRandomWordData>", ex);
				return MethodReturnEnum.InnerException;
			}
		}

		/// <summary>
		/// Input Output Data read by bit
		/// </summary>
		/// <param name="nNodeNo">Node No.(1～254)</param>
		/// <param name="iStartAddr">Start address(0x00000000～0x30003ff)</param>
		/// <param name="iSize">Data size (1～2048)</param>
		/// <param name="bData">Response</param>
		/// <returns>Return value of method</returns>
		public MethodReturnEnum ReadOutputBitData( byte nNodeNo, uint iStartAddr, uint iSize, out bool[] bData )
		{
			bData = new bool[0];
			try
			{
				// Output-side twin of ReadInputBitData: same buffer rule, result mapping and
				// nonzero-to-true conversion.
				byte[] pData = new byte[iSize];
				int nRC = HFA_ReadOutputBitData(nNodeNo, iStartAddr, iSize, pData);
				switch (nRC)
				{
					case Const.Dll.Return.Normal:
						//HFA_NORMAL
						break;
					case 2:
						//HFA_CHANGE_INCOMPLETE
						break;
					case 5:
						//HFA_CHANGE_INCOMPLETE
						break;
					case Const.Dll.Return.InvalidParameter:
						//Invalid Parameter(HFA_ReadOutputBitData)
						return MethodReturnEnum.InvalidParameter;
					case 1:
						//HFA_ANOTHER_READ
						goto default;
					case 3:
						//HFA_LINK_BUSY
						goto default;
					case 4:
						//HFA_LINK_OUT
						goto default;
					case 8:
						//HFA_UNSUPPORT
						break;
					default:
						//Invalid Status(HFA_ReadOutputBitData)
						return MethodReturnEnum.Unknown;
				}
				bData = new bool[iSize];
				for (int i = 0; i < iSize; i++)
				{
					bData[i] = pData[i] != 0;
				}
				return MethodReturnEnum.Normal;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ReadOutputBitData>", ex);
				return MethodReturnEnum.InnerException;
			}
		}

		/// <summary>
		/// Input Output Data read by word
		/// </summary>
		/// <param name="nNodeNo">Node No.(1～254)</param>
		/// <param name="iStartAddr">Start address(0x00000000～0x30000200)</param>
		/// <param name="iSize">Response data size(1～1024)</param>
		/// <param name="nData">Response</param>
		/// <returns>Return value of method</returns>
		public MethodReturnEnum ReadOutputWordData( byte nNodeNo, uint iStartAddr, uint iSize, out ushort[] nData )
		{
			nData = new ushort[0];
			try
			{
				// Output-side twin of ReadInputWordData, returning a copy of the word buffer on
				// success.
				ushort[] pData = new ushort[iSize];
				int nRC = HFA_ReadOutputWordData(nNodeNo, iStartAddr, iSize, pData);
				switch (nRC)
				{
					case Const.Dll.Return.Normal:
						//HFA_NORMAL
						break;
					case 2:
						//HFA_CHANGE_INCOMPLETE
						break;
					case 5:
						//HFA_CHANGE_INCOMPLETE
						break;
					case Const.Dll.Return.InvalidParameter:
						//Invalid Parameter(HFA_ReadOutputWordData)
						return MethodReturnEnum.InvalidParameter;
					case 1:
						//HFA_ANOTHER_READ
						goto default;
					case 3:
						//HFA_LINK_BUSY
						goto default;
					case 4:
						//HFA_LINK_OUT
						goto default;
					case 8:
						//HFA_UNSUPPORT
						break;
					default:
						//Invalid Status(HFA_ReadOutputWordData)
						return MethodReturnEnum.Unknown;
				}
				//配列複製して返す
				nData = (ushort[])pData.Clone();
				return MethodReturnEnum.Normal;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ReadOutputWordData>", ex);
				return MethodReturnEnum.InnerException;
			}
		}

		/// <summary>
		/// Input Output Data read by random bit
		/// </summary>
		/// <param name="nNodeNo">Node No.(1～254)</param>
		/// <param name="iAddr">Read address(0x00000000～0x30000fff)</param>
		/// <param name="bData">Response</param>
		/// <returns>Return value of method</returns>
		public MethodReturnEnum ReadOutputRandomBitData( byte nNodeNo, uint[] iAddr, out bool[] bData )
		{
			bData = new bool[0];
			try
			{
				//引数チェック
				if (iAddr == null || iAddr.Length == 0)
				{
					//引数エラー
					return MethodReturnEnum.InvalidParameter;
				}
				// Output-side twin of ReadInputRandomBitData; an empty or null address array is
				// rejected before any native call.
				byte[] pData = new byte[iAddr.Length];
				int nRC = HFA_ReadOutputRandomBitData(nNodeNo, iAddr, (uint)iAddr.Length, pData);
				switch (nRC)
				{
					case Const.Dll.Return.Normal:
						//HFA_NORMAL
						break;
					case 2:
						//HFA_CHANGE_INCOMPLETE
						break;
					case 5:
						//HFA_CHANGE_INCOMPLETE
						break;
					case Const.Dll.Return.InvalidParameter:
						//Invalid Parameter(HFA_ReadOutputRandomBitData)
						return MethodReturnEnum.InvalidParameter;
					case 1:
						//HFA_ANOTHER_READ
						goto default;
					case 3:
						//HFA_LINK_BUSY
						goto default;
					case 4:
						//HFA_LINK_OUT
						goto default;
					case 8:
						//HFA_UNSUPPORT
						break;
					default:
						//Invalid Status(HFA_ReadOutputRandomBitData)
						return MethodReturnEnum.Unknown;
				}
				bData = new bool[iAddr.Length];
				for (int i = 0; i < iAddr.Length; i++)
				{
					bData[i] = pData[i] != 0;
				}
				return MethodReturnEnum.Normal;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ReadOutputRandomBitData>", ex);
				return MethodReturnEnum.InnerException;
			}
		}

		/// <summary>
		/// Input Output Data read by random word
		/// </summary>
		/// <param name="nNodeNo">Node No.(1～254)</param>
		/// <param name="iAddr">Read address(0x00000000～0x30000bff)</param>
		/// <param name="nData">Response</param>
		/// <returns>Return value of method</returns>
		public MethodReturnEnum ReadOutputRandomWordData( byte nNodeNo, uint[] iAddr, out ushort[] nData )
		{
			nData = new ushort[0];
			try
			{
				//引数チェック
				if (iAddr == null || iAddr.Length == 0)
				{
					//引数エラー
					return MethodReturnEnum.InvalidParameter;
				}
				// Output-side twin of ReadInputRandomWordData, with one word per address.
				ushort[] pData = new ushort[iAddr.Length];
				int nRC = HFA_ReadOutputRandomWordData(nNodeNo, iAddr, (uint)iAddr.Length, pData);
				switch (nRC)
				{
					case Const.Dll.Return.Normal:
						//HFA_NORMAL
						break;
					case 2:
						//HFA_CHANGE_INCOMPLETE
						break;
					case 5:
						//HFA_CHANGE_INCOMPLETE
						break;
					case Const.Dll.Return.InvalidParameter:
						//Invalid Parameter(HFA_ReadOutputRandomWordData)
						return MethodReturnEnum.InvalidParameter;
					case 1:
						//HFA_ANOTHER_READ
						goto default;
					case 3:
						//HFA_LINK_BUSY
						goto default;
					case 4:
						//HFA_LINK_OUT
						goto default;
					case 8:
						//HFA_UNSUPPORT
						break;
					default:
						//Invalid Status(HFA_ReadOutputRandomWordData)
						return MethodReturnEnum.Unknown;
				}
				//配列複製して返す
				nData = (ushort[])pData.Clone();
				return MethodReturnEnum.Normal;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::ReadOutputRandomWordData>", ex);
				return MethodReturnEnum.InnerException;
			}
		}

		/// <summary>
		/// Input Output Data write by bit
		/// </summary>
		/// <param name="nNodeNo">Node No.(1～254)</param>
		/// <param name="iStartAddr">Start address(0x00000000～0x30003ff)</param>
		/// <param name="bData">Write data</param>
		/// <returns>Return value of method</returns>
		public MethodReturnEnum WriteOutputBitData( byte nNodeNo, uint iStartAddr, bool[] bData )
		{
			try
			{
				//引数チェック
				if (bData == null || bData.Length == 0)
				{
					//引数エラー
					return MethodReturnEnum.InvalidParameter;
				}
				// Each bool becomes 1 or 0 in a byte buffer of the same length, and bData.Length
				// is the count sent.
				byte[] pData = new byte[bData.Length];
				for (int i = 0; i < bData.Length; i++)
				{
					pData[i] = (byte)(bData[i] ? 1 : 0);
				}
				// Writes use the same mapping as the reads: 0, 2, 5 and 8 succeed, and
				// InvalidParameter is passed on. Everything else becomes Unknown.
				int nRC = HFA_WriteOutputBitData(nNodeNo, iStartAddr, (uint)bData.Length, pData);
				switch (nRC)
				{
					case Const.Dll.Return.Normal:
						//HFA_NORMAL
						break;
					case 2:
						//HFA_CHANGE_INCOMPLETE
						break;
					case 5:
						//HFA_CHANGE_INCOMPLETE
						break;
					case Const.Dll.Return.InvalidParameter:
						//Invalid Parameter(HFA_WriteOutputBitData)
						return MethodReturnEnum.InvalidParameter;
					case 1:
						//HFA_ANOTHER_READ
						goto default;
					case 3:
						//HFA_LINK_BUSY
						goto default;
					case 4:
						//HFA_LINK_OUT
						goto default;
					case 8:
						//HFA_UNSUPPORT
						break;
					default:
						//Invalid Status(HFA_WriteOutputBitData)
						return MethodReturnEnum.Unknown;
				}
				return MethodReturnEnum.Normal;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::WriteOutputBitData>", ex);
				return MethodReturnEnum.InnerException;
			}
		}

		/// <summary>
		/// Input Output Data write by word
		/// </summary>
		/// <param name="nNodeNo">Node No.(1～254)</param>
		/// <param name="iStartAddr">Start address(0x00000000～0x30000200)</param>
		/// <param name="nData">Write data</param>
		/// <returns>Return value of method</returns>
		public MethodReturnEnum WriteOutputWordData( byte nNodeNo, uint iStartAddr, ushort[] nData )
		{
			try
			{
				//引数チェック
				if (nData == null || nData.Length == 0)
				{
					//引数エラー
					return MethodReturnEnum.InvalidParameter;
				}
				// The word count sent is nData.Length, so an empty or null array is rejected above
				// before any native call.
				int nRC = HFA_WriteOutputWordData(nNodeNo, iStartAddr, (uint)nData.Length, nData);
				switch (nRC)
				{
					case Const.Dll.Return.Normal:
						//HFA_NORMAL
						break;
					case 2:
						//HFA_CHANGE_INCOMPLETE
						break;
					case 5:
						//HFA_CHANGE_INCOMPLETE
						break;
					case Const.Dll.Return.InvalidParameter:
						//Invalid Parameter(HFA_WriteOutputWordData)
						return MethodReturnEnum.InvalidParameter;
					case 1:
						//HFA_ANOTHER_READ
						goto default;
					case 3:
						//HFA_LINK_BUSY
						goto default;
					case 4:
						//HFA_LINK_OUT
						goto default;
					case 8:
						//HFA_UNSUPPORT
						break;
					default:
						//Invalid Status(HFA_WriteOutputWordData)
						return MethodReturnEnum.Unknown;
				}
				return MethodReturnEnum.Normal;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::WriteOutputWordData>", ex);
				return MethodReturnEnum.InnerException;
			}
		}

		/// <summary>
		/// Input Output Data write by random bit
		/// </summary>
		/// <param name="nNodeNo">Node No.(1～254)</param>
		/// <param name="iAddr">Write address(0x00000000～0x30000fff)</param>
		/// <param name="bData">Write data</param>
		/// <returns>Return value of method</returns>
		public MethodReturnEnum WriteOutputRandomBitData( byte nNodeNo, uint[] iAddr, bool[] bData )
		{
			try
			{
				//引数チェック
				if (iAddr == null || bData == null ||
					iAddr.Length == 0 || bData.Length == 0 ||
					iAddr.Length != bData.Length)
				{
					//引数エラー
					return MethodReturnEnum.InvalidParameter;
				}
				// Addresses and values pair by index, which is why the lengths must match before
				// anything is sent. For example, iAddr {0x10, 0x20} with {true, false} sends 1 for
				// 0x10 and 0 for 0x20.
				byte[] pData = new byte[bData.Length];
				for (int i = 0; i < bData.Length; i++)
				{
					pData[i] = (byte)(bData[i] ? 1 : 0);
				}
				int nRC = HFA_WriteOutputRandomBitData(nNodeNo, iAddr, (uint)bData.Length, pData);
				switch (nRC)
				{
					case Const.Dll.Return.Normal:
						//HFA_NORMAL
						break;
					case 2:
						//HFA_CHANGE_INCOMPLETE
						break;
					case 5:
						//HFA_CHANGE_INCOMPLETE
						break;
					case Const.Dll.Return.InvalidParameter:
						//Invalid Parameter(HFA_WriteOutputRandomBitData)
						return MethodReturnEnum.InvalidParameter;
					case 1:
						//HFA_ANOTHER_READ
						goto default;
					case 3:
						//HFA_LINK_BUSY
						goto default;
					case 4:
						//HFA_LINK_OUT
						goto default;
					case 8:
						//HFA_UNSUPPORT
						break;
					default:
						//Invalid Status(HFA_WriteOutputRandomBitData)
						return MethodReturnEnum.Unknown;
				}
				return MethodReturnEnum.Normal;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::WriteOutputRandomBitData>", ex);
				return MethodReturnEnum.InnerException;
			}
		}

		/// <summary>
		/// Input Output Data write by random word
		/// </summary>
		/// <param name="nNodeNo">Node No.(1～254)</param>
		/// <param name="iAddr">Write address(0x00000000～0x30000fff)</param>
		/// <param name="nData">Writen value</param>
		/// <returns>Return value of method</returns>
		public MethodReturnEnum WriteOutputRandomWordData( byte nNodeNo, uint[] iAddr, ushort[] nData )
		{
			try
			{
				//引数チェック
				if (iAddr == null || nData == null ||
					iAddr.Length == 0 || nData.Length == 0 ||
					iAddr.Length != nData.Length)
				{
					//引数エラー
					return MethodReturnEnum.InvalidParameter;
				}
				// Word values pair with addresses by index, and the shared length is the count
				// sent.
				int nRC = HFA_WriteOutputRandomWordData(nNodeNo, iAddr, (uint)nData.Length, nData);
				switch (nRC)
				{
					case Const.Dll.Return.Normal:
						//HFA_NORMAL
						break;
					case 2:
						//HFA_CHANGE_INCOMPLETE
						break;
					case 5:
						//HFA_CHANGE_INCOMPLETE
						break;
					case Const.Dll.Return.InvalidParameter:
						//Invalid Parameter(HFA_WriteOutputRandomWordData)
						return MethodReturnEnum.InvalidParameter;
					case 1:
						//HFA_ANOTHER_READ
						goto default;
					case 3:
						//HFA_LINK_BUSY
						goto default;
					case 4:
						//HFA_LINK_OUT
						goto default;
					case 8:
						//HFA_UNSUPPORT
						break;
					default:
						//Invalid Status(HFA_WriteOutputRandomWordData)
						return MethodReturnEnum.Unknown;
				}
				return MethodReturnEnum.Normal;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::WriteOutputRandomWordData>", ex);
				return MethodReturnEnum.InnerException;
			}
		}

		/// <summary>
		/// Get input device status
		/// </summary>
		/// <param name="nNodeNo">Slave node No.(1～254)</param>
		/// <param name="oStatus">Input device status</param>
		/// <returns>Return value of method</returns>
		public MethodReturnEnum GetInputStatus( byte nNodeNo, out SlaveInputStatus oStatus )
		{
			// oStatus starts as default, so failure paths return an empty status.
			oStatus = default(SlaveInputStatus);
			try
			{
				HFA_SLAVE_INPUT_STATUS status = default(HFA_SLAVE_INPUT_STATUS);
				int nRC = HFA_GetInputStatus(nNodeNo, out status);
				switch (nRC)
				{
					case Const.Dll.Return.Normal:
						//HFA_NORMAL
						break;
					case 2:
						//HFA_CHANGE_INCOMPLETE
						break;
					case 5:
						//HFA_CHANGE_INCOMPLETE
						break;
					case Const.Dll.Return.InvalidParameter:
						//Invalid Parameter(HFA_GetInputStatus)
						return MethodReturnEnum.InvalidParameter;
					case 1:
						//HFA_ANOTHER_READ
						goto default;
					case 3:
						//HFA_LINK_BUSY
						goto default;
					case 4:
						//HFA_LINK_OUT
						goto default;
					case 8:
						//HFA_UNSUPPORT
						break;
					default:
						//Invalid Status(HFA_GetInputStatus)
						return MethodReturnEnum.Unknown;
				}
				// The flag bytes become bools by a nonzero test. The two six-word arrays are
				// cloned, so oStatus does not share arrays with the marshalled structure.
				oStatus.StatusNo = status.StatusNo;
				oStatus.InputStatus.InputPoint = status.InputStatus.InputPoint;
				oStatus.InputStatus.OutputPoint = status.InputStatus.OutputPoint;
				oStatus.InputStatus.MasterNodeNo = status.InputStatus.MasterNodeNo;
				oStatus.InputStatus.MasterOffOutput = status.InputStatus.MasterOffOutput != 0;
				oStatus.InputStatus.RemoteOffInput = status.InputStatus.RemoteOffInput != 0;
				oStatus.InputStatus.RemoteOffOutput = status.InputStatus.RemoteOffOutput != 0;
				oStatus.InputStatus.FreeData = (ushort[])status.InputStatus.FreeData.Clone();
				oStatus.InputStatus.GeneralPurpose = (ushort[])status.InputStatus.GeneralPurpose.Clone();
				return MethodReturnEnum.Normal;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::GetInputStatus>", ex);
				return MethodReturnEnum.InnerException;
			}
		}

		/// <summary>
		/// Get output device status
		/// </summary>
		/// <param name="nNodeNo">Slave node No.(1～254)</param>
		/// <param name="oStatus">Output device status</param>
		/// <returns>Return value of method</returns>
		public MethodReturnEnum GetOutputStatus( byte nNodeNo, out SlaveOutputStatus oStatus )
		{
			// Same pattern as GetInputStatus for the output side: default on failure, copied
			// fields on success.
			oStatus = default(SlaveOutputStatus);
			try
			{
				HFA_SLAVE_OUTPUT_STATUS status = default(HFA_SLAVE_OUTPUT_STATUS);
				int nRC = HFA_GetOutputStatus(nNodeNo, out status);
				switch (nRC)
				{
					case Const.Dll.Return.Normal:
						//HFA_NORMAL
						break;
					case 2:
						//HFA_CHANGE_INCOMPLETE
						break;
					case 5:
						//HFA_CHANGE_INCOMPLETE
						break;
					case Const.Dll.Return.InvalidParameter:
						//Invalid Parameter(HFA_GetOutputStatus)
						return MethodReturnEnum.InvalidParameter;
					case 1:
						//HFA_ANOTHER_READ
						goto default;
					case 3:
						//HFA_LINK_BUSY
						goto default;
					case 4:
						//HFA_LINK_OUT
						goto default;
					case 8:
						//HFA_UNSUPPORT
						break;
					default:
						//Invalid Status(HFA_GetOutputStatus)
						return MethodReturnEnum.Unknown;
				}
				// A nonzero RemoteControl becomes true. The flags and arrays are converted and
				// cloned as in GetInputStatus.
				oStatus.RemoteControl = status.RemoteControl != 0;
				oStatus.OutputStatus.InputPoint = status.OutputStatus.InputPoint;
				oStatus.OutputStatus.OutputPoint = status.OutputStatus.OutputPoint;
				oStatus.OutputStatus.MasterNodeNo = status.OutputStatus.MasterNodeNo;
				oStatus.OutputStatus.MasterOffOutput = status.OutputStatus.MasterOffOutput != 0;
				oStatus.OutputStatus.RemoteOffInput = status.OutputStatus.RemoteOffInput != 0;
				oStatus.OutputStatus.RemoteOffOutput = status.OutputStatus.RemoteOffOutput != 0;
				oStatus.OutputStatus.FreeData = (ushort[])status.OutputStatus.FreeData.Clone();
				oStatus.OutputStatus.GeneralPurpose = (ushort[])status.OutputStatus.GeneralPurpose.Clone();
				return MethodReturnEnum.Normal;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::GetOutputStatus>", ex);
				return MethodReturnEnum.InnerException;
			}
		}

		/// <summary>
		/// Set output device status
		/// </summary>
		/// <param name="nNodeNo">Slave node No.(1～254)</param>
		/// <param name="oStatus">Output device status</param>
		/// <param name="bPointFlg">Device data change flag (True:Change Flase:Not change)</param>
		/// <returns>Return value of method</returns>
		public MethodReturnEnum SetOutputStatus( byte nNodeNo, SlaveOutputStatus oStatus, bool bPointFlg )
		{
			try
			{
				// Both arrays are required because they are copied into the structure's fixed
				// six-element fields for the native call.
				if (oStatus.OutputStatus.FreeData == null || oStatus.OutputStatus.GeneralPurpose == null)
				{
					return MethodReturnEnum.InvalidParameter;
				}
				HFA_SLAVE_OUTPUT_STATUS status = default(HFA_SLAVE_OUTPUT_STATUS);
				// Bools are sent as 1 or 0, both for RemoteControl and for the three flag bytes
				// below.
				status.RemoteControl = (ushort)(oStatus.RemoteControl ? 1 : 0);
				status.OutputStatus.InputPoint = oStatus.OutputStatus.InputPoint;
				status.OutputStatus.OutputPoint = oStatus.OutputStatus.OutputPoint;
				status.OutputStatus.MasterNodeNo = oStatus.OutputStatus.MasterNodeNo;
				status.OutputStatus.MasterOffOutput = (byte)(oStatus.OutputStatus.MasterOffOutput ? 1 : 0);
				status.OutputStatus.RemoteOffInput = (byte)(oStatus.OutputStatus.RemoteOffInput ? 1 : 0);
				status.OutputStatus.RemoteOffOutput = (byte)(oStatus.OutputStatus.RemoteOffOutput ? 1 : 0);
				status.OutputStatus.FreeData = (ushort[])oStatus.OutputStatus.FreeData.Clone();
				status.OutputStatus.GeneralPurpose = (ushort[])oStatus.OutputStatus.GeneralPurpose.Clone();
				// bPointFlg becomes the set mask, 1 or 0, and the structure is passed by ref.
				int nRC = HFA_SetOutputStatus(nNodeNo, ref status, bPointFlg ? 1 : 0);
				switch (nRC)
				{
					case Const.Dll.Return.Normal:
						//HFA_NORMAL
						break;
					case 2:
						//HFA_CHANGE_INCOMPLETE
						break;
					case 5:
						//HFA_CHANGE_INCOMPLETE
						break;
					case Const.Dll.Return.InvalidParameter:
						//Invalid Parameter(HFA_SetOutputStatus)
						return MethodReturnEnum.InvalidParameter;
					case 1:
						//HFA_ANOTHER_READ
						goto default;
					case 3:
						//HFA_LINK_BUSY
						goto default;
					case 4:
						//HFA_LINK_OUT
						goto default;
					case 8:
						//HFA_UNSUPPORT
						break;
					default:
						//Invalid Status(HFA_SetOutputStatus)
						return MethodReturnEnum.Unknown;
				}
				return MethodReturnEnum.Normal;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::SetOutputStatus>", ex);
				return MethodReturnEnum.InnerException;
			}
		}

		/// <summary>
		/// Setting IO Information
		/// </summary>
		/// <param name="oIO">IO informatio</param>
		/// <param name="eError">IO Setting Error</param>
		/// <returns>Return value of method</returns>
		public int SetIO( IOInfo[] oIO, out IOErrorEnum[] eError )
		{
			eError = new IOErrorEnum[0];
			try
			{
				// A null table is rejected at once. An empty table goes on to the native call with
				// Number 0.
				if (oIO == null)
				{
					return (int)MethodReturnEnum.InvalidParameter;
				}
				// The native table has a fixed 249 slots, so the array is allocated at full size
				// and only the first oIO.Length entries are filled. More than 249 entries throw
				// inside the loop and end as InnerException.
				HFA_SLAVES_INFO Info = default(HFA_SLAVES_INFO);
				Info.Infos = new HFA_SLAVE_INFO[249];
				// Number is the entry count narrowed to a byte; with at most 249 entries it always
				// fits.
				Info.Number = (byte)oIO.Length;
				for (int i = 0; i < oIO.Length; i++)
				{
					Info.Infos[i].NodeNo = oIO[i].NodeNo;
					// Addresses and sizes are cast to ushort, so a negative short such as -1 is
					// sent as 0xFFFF.
					Info.Infos[i].InDataAddress.Address = (ushort)oIO[i].InDataAddress;
					Info.Infos[i].InDataAddress.Area = oIO[i].InDataArea;
					Info.Infos[i].InDataSize = (ushort)oIO[i].InDataSize;
					Info.Infos[i].InputPoint = (ushort)oIO[i].InputPoint;
					Info.Infos[i].InStatusAddress.Address = (ushort)oIO[i].InStateAddress;
					Info.Infos[i].InStatusAddress.Area = oIO[i].InStateArea;
					Info.Infos[i].OutDataAddress.Address = (ushort)oIO[i].OutDataAddress;
					Info.Infos[i].OutDataAddress.Area = oIO[i].OutDataArea;
					Info.Infos[i].OutDataSize = (ushort)oIO[i].OutDataSize;
					Info.Infos[i].OutputPoint = (ushort)oIO[i].OutputPoint;
					Info.Infos[i].OutStatusAddress.Address = (ushort)oIO[i].OutStateAddress;
					Info.Infos[i].OutStatusAddress.Area = oIO[i].OutStateArea;
				}
				// The error buffer has 255 bytes, one code per entry position. Only the first
				// oIO.Length codes are converted to IOErrorEnum.
				byte[] naError = new byte[255];	//v3.01
				// The native result is returned unconverted, and eError is filled whatever that
				// result is.
				int nResult = HFA_OcxSetIO(ref Info, naError);
				eError = new IOErrorEnum[oIO.Length];
				for (int i = 0; i < oIO.Length; i++)
				{
					eError[i] = (IOErrorEnum)naError[i];
				}
				return nResult;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::SetIO>", ex);
				return (int)MethodReturnEnum.InnerException;
			}
		}

		/// <summary>
		/// Getting IO Information
		/// </summary>
		/// <param name="oIO">IO informatio</param>
		/// <returns>Return value of method</returns>
		public MethodReturnEnum GetIO( out IOInfo[] oIO )
		{
			oIO = new IOInfo[0];
			try
			{
				HFA_SLAVES_INFO oInfo = default(HFA_SLAVES_INFO);
				int nRC = HFA_GetIO(out oInfo);
				// Normal and code 10 both unpack the table. InvalidParameter is passed on, and any
				// other code becomes Unknown with an empty array.
				switch (nRC)
				{
					case Const.Dll.Return.InvalidParameter:
						return MethodReturnEnum.InvalidParameter;
					case Const.Dll.Return.Normal:
					case 10:
						// Number entries are copied. A Number above 249 would index past Infos and
						// end as InnerException.
						oIO = new IOInfo[oInfo.Number];
						for (int i = 0; i < oInfo.Number; i++)
						{
							oIO[i].NodeNo = oInfo.Infos[i].NodeNo;
							// Unsigned addresses and sizes are cast to short for IOInfo, so values
							// above 0x7FFF come back negative; for example, 0x8000 reads as
							// -32768.
							oIO[i].InDataAddress = (short)oInfo.Infos[i].InDataAddress.Address;
							oIO[i].InDataArea = oInfo.Infos[i].InDataAddress.Area;
							oIO[i].InDataSize = (short)oInfo.Infos[i].InDataSize;
							oIO[i].InputPoint = oInfo.Infos[i].InputPoint;
							oIO[i].InStateAddress = (short)oInfo.Infos[i].InStatusAddress.Address;
							oIO[i].InStateArea = oInfo.Infos[i].InStatusAddress.Area;
							oIO[i].OutDataAddress = (short)oInfo.Infos[i].OutDataAddress.Address;
							oIO[i].OutDataArea = oInfo.Infos[i].OutDataAddress.Area;
							oIO[i].OutDataSize = (short)oInfo.Infos[i].OutDataSize;
							oIO[i].OutputPoint = oInfo.Infos[i].OutputPoint;
							oIO[i].OutStateAddress = (short)oInfo.Infos[i].OutStatusAddress.Address;
							oIO[i].OutStateArea = oInfo.Infos[i].OutStatusAddress.Area;
						}
						return MethodReturnEnum.Normal;
				}
				return MethodReturnEnum.Unknown;
			}
			catch (Exception ex)
			{
				m_oControl.PutEventLogException("<FL_KE::GetIO>", ex);
				return MethodReturnEnum.InnerException;
			}
		}

		#endregion

		#region "00.参加完了状態(V3.x)"

		/// <summary>
		/// Forwards the join notification with the node number narrowed to byte and the reason
		/// passed through unchanged.
		/// </summary>
		private void CbLinkIn( int nNodeNo, int nReason )
		{
			m_oControl.NotifyLinkIn((byte)nNodeNo, nReason);
		}

		#endregion

		#region "02.非参加完了状態(V3.x)"

		/// <summary>
		/// Forwards the leave notification in the same way as CbLinkIn.
		/// </summary>
		private void CbLinkOut( int nNodeNo, int nReason )
		{
			m_oControl.NotifyLinkOut((byte)nNodeNo, nReason);
		}

		#endregion

		#region "04.共通メモリ更新状態(V1.9～)"

		/// <summary>
		/// 04.共通メモリ更新状態（V1.9～）
		/// </summary>
		/// <param name="nNodeNo">対象ノード番号</param>
		/// <param name="nArea">共通メモリ種別</param>
		/// <param name="nReason">更新理由(Const.Dll.CommonRefreshReason.ReceiveToken or Const.Dll.CommonRefreshReason.AppWrite)</param>
		private void CbCommonRefresh( int nNodeNo, int nArea, int nReason )
		{
			// Only changes made by token reception reach the control. Changes written by this
			// application are dropped without logging.
			if (nReason.Equals(Const.Dll.CommonRefreshReason.ReceiveToken))
			{
				// The area number goes to the control as the raw native value; only the node
				// number is narrowed.
				m_oControl.NotifyCommonRefresh((byte)nNodeNo, nArea);
			}
		}

		#endregion

		#region "07.ログ削除状態V1.9～"
		private void CbLogClear( int nNodeNo, int nReason )
		{
			// V2.00 Local Node Clear Log
			if (nReason.Equals(Const.Dll.LogClearReason.ReceiveRequest))
			{
				// Only a clear made on a received request raises the event, not one made by this
				// application, and nNodeNo is not used.
				m_oControl.OnLogCleared();
			}
		}

		#endregion

		#region "08.メモリ領域リード要求受信状態(V1.9～)"

		/// <summary>
		/// Serves a remote byte-block read. The control supplies the data, and this handler sends
		/// the reply itself with HFA_RepReadByteBlock before returning.
		/// </summary>
		private unsafe void CbRecvReqReadByteBlock( int nNodeNo, uint nAddr, int nBytes )
		{
			// Requests addressed to a multicast node number get no reply and never reach the
			// control.
			if (Library.IsMultiNodeNo((byte)nNodeNo))
			{
				//Multicast MessageAddress
				return;
			}
			// oError stays empty on success, so zero error bytes are sent. A nonzero error code
			// from the control replaces it with an FLnetObject built from that code and switches
			// the result to Error.
			FLnetObject oData = new FLnetObject();	//V3.00
			FLnetObject oError = new FLnetObject();
			int nResult = Const.Dll.ReplyMessageResult.Normal;
			// The control fills oData by ref. The reply echoes the requested address and byte
			// count together with whatever data the control returned.
			byte nErrorCode = m_oControl.NotifyReadByteBlock(nAddr, (uint)nBytes, ref oData);
			if (nErrorCode != 0)
			{
				nResult = Const.Dll.ReplyMessageResult.Error;	//Error
				oError = nErrorCode;
			}
			int rtc = HFA_RepReadByteBlock(nNodeNo, nResult, nAddr, nBytes, (byte[])oData, oError.Bytes, (byte[])oError);
			// A failed reply is logged; the remote side is not told anything further here.
			if (rtc != Const.Dll.Return.Normal)
			{
				m_oControl.PutEventLogError("<CbRecvReqReadByteBlock>HFA_RepReadByteBlock() failed[rtc=" + rtc.ToString() + "].");
			}
		}

		#endregion

		#region "09.メモリ領域ライト要求受信状態(V1.9～)"

		private unsafe void CbRecvReqWriteByteBlock( int nNodeNo, uint nAddr, int nBytes, byte* pData )
		{
			if (Library.IsMultiNodeNo((byte)nNodeNo))
			{
				//Multicast MessageAddress
				return;
			}
			// The nBytes at pData are wrapped in an FLnetObject before the control sees them. The
			// reply carries only the result and error detail, no data.
			FLnetObject oData = new FLnetObject((uint)nBytes, pData);
			int nResult = Const.Dll.ReplyMessageResult.Normal;
			FLnetObject oError = new FLnetObject();
			byte nErrorCode = m_oControl.NotifyReqWriteByteBlock(nAddr, (uint)nBytes, oData);
			if (nErrorCode != 0)
			{
				nResult = Const.Dll.ReplyMessageResult.Error;
				oError = nErrorCode;
			}
			int rtc = HFA_RepWriteByteBlock(nNodeNo, nResult, nAddr, nBytes, oError.Bytes, (byte[])oError);
			if (rtc != Const.Dll.Return.Normal)
			{
				m_oControl.PutEventLogError("<CbRecvReqWriteByteBlock>HFA_RepWriteByteBlock() failed[rtc=" + rtc.ToString() + "].");
			}
		}

		#endregion

		#region "0A.ワード列リード要求受信状態(V1.9～)"

		/// <summary>
		/// Same flow as the byte read, with nWords passed to the control and to the reply as a word
		/// count.
		/// </summary>
		private void CbRecvReqReadWordBlock( int nNodeNo, uint nAddr, int nWords )
		{
			if (Library.IsMultiNodeNo((byte)nNodeNo))
			{
				//Multicast MessageAddress
				return;
			}
			FLnetObject oData = new FLnetObject();
			FLnetObject oError = new FLnetObject();
			int nResult = Const.Dll.ReplyMessageResult.Normal;
			byte nErrorCode = m_oControl.NotifyReadWordBlock(nAddr, (uint)nWords, ref oData);
			if (nErrorCode != 0)
			{
				nResult = Const.Dll.ReplyMessageResult.Error;
				oError = nErrorCode;
			}
			int rtc = HFA_RepReadWordBlock(nNodeNo, nResult, nAddr, nWords, (byte[])oData, oError.Bytes, (byte[])oError);
			if (rtc != Const.Dll.Return.Normal)
			{
				m_oControl.PutEventLogError("<CbRecvReqReadWordBlock>HFA_RepReadWordBlock() failed[rtc=" + rtc.ToString() + "].");
			}
		}

		#endregion

		#region "0B.ワード列ライト要求受信状態(V1.9～)"

		private unsafe void CbRecvReqWriteWordBlock( int nNodeNo, uint nAddr, int nWords, byte* pData )
		{
			if (Library.IsMultiNodeNo((byte)nNodeNo))
			{
				//Multicast MessageAddress
				return;
			}
			// The payload is nWords * 2 bytes; for example, 8 words read 16 bytes from pData.
			FLnetObject oData = new FLnetObject((uint)(nWords * 2), pData);
			int nResult = Const.Dll.ReplyMessageResult.Normal;
			FLnetObject oError = new FLnetObject();
			byte nErrorCode = m_oControl.NotifyWriteWordBlock(nAddr, (uint)nWords, oData);
			if (nErrorCode != 0)
			{
				nResult = Const.Dll.ReplyMessageResult.Error;
				oError = nErrorCode;
			}
			int rtc = HFA_RepWriteWordBlock(nNodeNo, nResult, nAddr, nWords, oError.Bytes, (byte[])oError);
			if (rtc != Const.Dll.Return.Normal)
			{
				m_oControl.PutEventLogError("<CbRecvReqWriteWordBlock>HFA_RepWriteWordBlock() failed[rtc=" + rtc.ToString() + "].");
			}
		}

		#endregion
		#region "0C.メモリ領域リード返信受信状態(V1.9～)"

		private unsafe void CbRecvRepReadByteBlock( int nNodeNo, int nResult, uint nAddr, int nBytes,
			byte* pData, int nErrBytes, byte* pError )
		{
			FLnetObject oData = new FLnetObject();
			ReplyMessageResultEnum Result = (ReplyMessageResultEnum)nResult;
			// Normal wraps nBytes of data and Error wraps nErrBytes of error detail; both then
			// jump to the NotSupport case, which raises the event with whatever oData holds, empty
			// for NotSupport. Any other result is logged and no event is raised.
			switch (Result)
			{
				case ReplyMessageResultEnum.Normal:
					oData = new FLnetObject((uint)nBytes, pData);
					goto case ReplyMessageResultEnum.NotSupport;
				case ReplyMessageResultEnum.Error:
					oData = new FLnetObject((uint)nErrBytes, pError);
					goto case ReplyMessageResultEnum.NotSupport;
				case ReplyMessageResultEnum.NotSupport:
					// false marks a byte block. nBytes is narrowed to ushort for the event.
					m_oControl.OnBlockReadReplied((byte)nNodeNo, false, nAddr, (ushort)nBytes, Result, oData);
					break;
				default:
					m_oControl.PutEventLogError("<CbRecvRepReadByteBlock>Invalid Result[=" + Result.ToString() + "].");
					break;
			}
		}
		#endregion

		#region "0D.ワード列リード返信受信状態(V1.9～)"

		private unsafe void CbRecvRepReadWordBlock( int nNodeNo, int nResult, uint nAddr, int nWords,
			byte* pData, int nErrBytes, byte* pError )
		{
			FLnetObject oData = new FLnetObject();
			ReplyMessageResultEnum Result = (ReplyMessageResultEnum)nResult;
			// The word version reads nWords * 2 bytes of data on Normal and passes true to mark a
			// word block.
			switch (Result)
			{
				case ReplyMessageResultEnum.Normal:
					oData = new FLnetObject((uint)(nWords * 2), pData);
					goto case ReplyMessageResultEnum.NotSupport;
				case ReplyMessageResultEnum.Error:
					oData = new FLnetObject((uint)nErrBytes, pError);
					goto case ReplyMessageResultEnum.NotSupport;
				case ReplyMessageResultEnum.NotSupport:
					m_oControl.OnBlockReadReplied((byte)nNodeNo, true, nAddr, (ushort)nWords, Result, oData);
					break;
				default:
					m_oControl.PutEventLogError("<CbRecvRepReadWordBlock>Invalid Result[=" + Result.ToString() + "].");
					break;
			}
		}

		#endregion

		#region "0E.メモリ領域ライト返信受信状態(V1.9)"

		private unsafe void CbRecvRepWriteByteBlock( int nNodeNo, int nResult, uint nAddr, int nBytes, int nErrBytes,
			byte* pError )
		{
			FLnetObject oData = new FLnetObject();
			ReplyMessageResultEnum Result = (ReplyMessageResultEnum)nResult;
			// Write replies carry no data. Error wraps the error detail and jumps to the shared
			// branch, while Normal and NotSupport raise the event with an empty object.
			switch (Result)
			{
				case ReplyMessageResultEnum.Error:
					oData = new FLnetObject((uint)nErrBytes, pError);
					goto case ReplyMessageResultEnum.Normal;
				case ReplyMessageResultEnum.Normal:
				case ReplyMessageResultEnum.NotSupport:
					m_oControl.OnBlockWriteReplied((byte)nNodeNo, false, nAddr, (ushort)nBytes, Result, oData);
					break;
				default:
					m_oControl.PutEventLogError("<CbRecvRepWriteByteBlock>Invalid Result[=" + Result.ToString() + "].");
					break;
			}
		}
		#endregion

		#region "0F.ワード列ライト返信受信状態(V1.9～)"

		private unsafe void CbRecvRepWriteWordBlock( int nNodeNo, int nResult, uint nAddr, int nWords, int nErrBytes,
			byte* pError )
		{
			FLnetObject oData = new FLnetObject();
			ReplyMessageResultEnum Result = (ReplyMessageResultEnum)nResult;
			// Word-block twin of CbRecvRepWriteByteBlock, passing true for words and nWords as the
			// count.
			switch (Result)
			{
				case ReplyMessageResultEnum.Error:
					oData = new FLnetObject((uint)nErrBytes, pError);
					goto case ReplyMessageResultEnum.Normal;
				case ReplyMessageResultEnum.Normal:
				case ReplyMessageResultEnum.NotSupport:
					m_oControl.OnBlockWriteReplied((byte)nNodeNo, true, nAddr, (ushort)nWords, Result, oData);
					break;
				default:
					m_oControl.PutEventLogError("<CbRecvRepWriteWordBlock>Invalid Result[=" + Result.ToString() + "].");
					break;
			}
		}
		#endregion

		#region "10.ネットワークパラメータ － 読み込み応答受信状態"

		private unsafe void CbRecvRepReadNetParam( int nNodeNo, int nResult, int nErrBytes, byte* pError )
		{
			FLnetObject oData = new FLnetObject();
			ReplyMessageResultEnum Result = (ReplyMessageResultEnum)nResult;
			// Only Error and Normal raise the event here. NotSupport is not among the cases and is
			// logged as invalid, like any unknown code.
			switch (Result)
			{
				case ReplyMessageResultEnum.Error:
					oData = new FLnetObject((uint)nErrBytes, pError);
					goto case ReplyMessageResultEnum.Normal;
				case ReplyMessageResultEnum.Normal:
					m_oControl.OnNetParamReadReplied((byte)nNodeNo, Result, oData);
					break;
				default:
					m_oControl.PutEventLogError("<CbRecvRepReadNetParam>Invalid Result[=" + Result.ToString() + "].");
					break;
			}
		}

		#endregion

		#region "11.ネットワークパラメータ － 書き込み応答受信状態V1.9"

		private unsafe void CbRecvRepWriteNetParam( int nNodeNo, int nResult, int nErrBytes, byte* pError )
		{
			FLnetObject oData = new FLnetObject();
			ReplyMessageResultEnum Result = (ReplyMessageResultEnum)nResult;
			// Unlike the read reply, NotSupport is handled here and raises the event with empty
			// data.
			switch (Result)
			{
				case ReplyMessageResultEnum.Error:
					oData = new FLnetObject((uint)nErrBytes, pError);
					goto case ReplyMessageResultEnum.Normal;
				case ReplyMessageResultEnum.Normal:
				case ReplyMessageResultEnum.NotSupport:
					m_oControl.OnNetParamWriteReplied((byte)nNodeNo, Result, oData);
					break;
				default:
					m_oControl.PutEventLogError("<CbRecvRepWriteNetParam>Invalid Result[=" + Result.ToString() + "].");
					break;
			}
		}

		#endregion

		#region "12.機器動作状態変更要求受信状態(V1.9)"

		private unsafe void CbRecvRepControlEquipment( int nNodeNo, int nCommand, int nResult, int nErrBytes,
			byte* pError )
		{
			FLnetObject oData = new FLnetObject();
			ReplyMessageResultEnum Result = (ReplyMessageResultEnum)nResult;
			// Same result handling as the write replies. Any nonzero command is passed on as true,
			// matching the 1/0 encoding that ReqRunStop sends.
			switch (Result)
			{
				case ReplyMessageResultEnum.Error:
					oData = new FLnetObject((uint)nErrBytes, pError);
					goto case ReplyMessageResultEnum.Normal;
				case ReplyMessageResultEnum.Normal:
				case ReplyMessageResultEnum.NotSupport:
					m_oControl.OnRunStopReplied((byte)nNodeNo, !nCommand.Equals(0), Result, oData);
					break;
				default:
					m_oControl.PutEventLogError("<CbRecvRepControlEquipment>Invalid Result[=" + Result.ToString() + "].");
					break;
			}
		}

		#endregion

		#region "13.プロファイルリード返信受信状態(V1.9～)"

		private unsafe void CbRecvRepReadProfile( int nNodeNo, int nResult, int nSize, byte* pData )
		{
			FLnetObject oData = new FLnetObject();
			ReplyMessageResultEnum Result = (ReplyMessageResultEnum)nResult;
			// Both Normal and Error take nSize bytes from pData, since this reply has no separate
			// error buffer. NotSupport passes an empty object.
			switch (Result)
			{
				case ReplyMessageResultEnum.Normal:
					oData = new FLnetObject((uint)nSize, pData);
					goto case ReplyMessageResultEnum.NotSupport;
				case ReplyMessageResultEnum.Error:
					oData = new FLnetObject((uint)nSize, pData);
					goto case ReplyMessageResultEnum.NotSupport;
				case ReplyMessageResultEnum.NotSupport:
					m_oControl.OnProfileReadReplied((byte)nNodeNo, Result, oData);
					break;
				default:
					m_oControl.PutEventLogError("<CbRecvRepReadProfile>Invalid Result[=" + Result.ToString() + "].");
					break;
			}
		}

		#endregion

		#region "14.ログリード返信受信状態(V2.00)"

		private unsafe void CbRecvRepReadLog( int nNodeNo, int nResult, int nSize, byte* pLog )
		{
			FLnetObject oData = new FLnetObject();
			ReplyMessageResultEnum Result = (ReplyMessageResultEnum)nResult;
			// Same pattern as the profile reply: Normal and Error both wrap nSize bytes from pLog.
			switch (Result)
			{
				case ReplyMessageResultEnum.Normal:
					oData = new FLnetObject((uint)nSize, pLog);
					goto case ReplyMessageResultEnum.NotSupport;
				case ReplyMessageResultEnum.Error:
					oData = new FLnetObject((uint)nSize, pLog);
					goto case ReplyMessageResultEnum.NotSupport;
				case ReplyMessageResultEnum.NotSupport:
					m_oControl.OnLogReadReplied((byte)nNodeNo, Result, oData);
					break;
				default:
					m_oControl.PutEventLogError("<CbRecvRepReadLog>Invalid Result[=" + Result.ToString() + "].");
					break;
			}
		}

		#endregion

		#region "15.ログクリア返信受信状態(V1.9)"

		private unsafe void CbRecvRepClearLog( int nNodeNo, int nResult, int nErrBytes, byte* pError )
		{
			FLnetObject oData = new FLnetObject();
			ReplyMessageResultEnum Result = (ReplyMessageResultEnum)nResult;
			// Error wraps the error detail; Normal and NotSupport raise the event with empty data.
			switch (Result)
			{
				case ReplyMessageResultEnum.Error:
					oData = new FLnetObject((uint)nErrBytes, pError);
					goto case ReplyMessageResultEnum.Normal;
				case ReplyMessageResultEnum.Normal:
				case ReplyMessageResultEnum.NotSupport:
					m_oControl.OnLogClearReplied((byte)nNodeNo, Result, oData);
					break;
				default:
					m_oControl.PutEventLogError("<CbRecvRepClearLog>Invalid Result[=" + Result.ToString() + "].");
					break;
			}
		}

		#endregion

		#region "16.Echo通信返信受信状態(V1.9～)"

		private unsafe void CbRecvRepEchoMessage( int nNodeNo, int nBytes, byte* pMessage )
		{
			// The echoed bytes are wrapped and handed on without any result check.
			FLnetObject oData = new FLnetObject((uint)nBytes, pMessage);
			m_oControl.NotifyRecvRepEchoMessage((byte)nNodeNo, oData);
		}

		#endregion

		#region "17.ユーザーメッセージ受信状態(V1.9～)"

		private unsafe void CbRecvTransparency( int nNodeNo, int nTransactionCode, int nBytes, byte* pMessage )
		{
			FLnetObject oData = new FLnetObject((uint)nBytes, pMessage);
			// The transaction code, narrowed to ushort, becomes the message number of the received
			// user message.
			m_oControl.OnUserMessageReceived((byte)nNodeNo, (ushort)nTransactionCode, oData);
		}

		#endregion

		#region "20.LinkInタイムアウト状態(V1.9～)"
		/// <summary>
		/// Forwards the join timeout with the node number narrowed to byte.
		/// </summary>
		private void CbLinkInTimeout( int nNodeNo )
		{
			// V2.00 Join Check Driver
			m_oControl.NotifyLinkInTimeout((byte)nNodeNo);
		}

		#endregion

		#region "21.15.送信タイムアウト状態(V1.9～)"

		private void CbSendTimeout( int nNodeNo, int nTransactionCode )
		{
			// Send timeouts for message numbers the control does not report are only logged as
			// warnings; the others raise a SendTimeout message error.
			if (!m_oControl.IsNotifyMessageNo((ushort)nTransactionCode))
			{
				m_oControl.PutEventLogWarn("<FL_KE::CbSendTimeout>NodeNo=" + nNodeNo.ToString() + ", MessageNo=" + nTransactionCode.ToString());
				return;
			}
			m_oControl.OnMessageError((byte)nNodeNo, (ushort)nTransactionCode, MessageErrorNumberEnum.SendTimeout);
		}

		#endregion

		#region "22.15.返信受信タイムアウト状態（V1.9～）"

		private void CbReplyTimeout( int nNodeNo, int nTransactionCode )
		{
			// Unlike send timeouts, every reply timeout reaches the control; there is no
			// IsNotifyMessageNo filter.
			m_oControl.OnMessageError((byte)nNodeNo, (ushort)nTransactionCode, MessageErrorNumberEnum.ReplyTimeout);
		}

		#endregion

		#region "23.送信完了状態（V1.9～）"

		/// <summary>
		/// 23.送信完了状態（V1.9～）
		/// </summary>
		/// <param name="nNodeNo">対象ノード番号</param>
		/// <param name="nTransactionCode">トランザクションコード</param>
		/// <param name="nResult">
		/// 送信完了応答Ack
		/// (Ack_NORMAL:   0：正常、
		///  Ack_RE_STOP:  1：リング停止中(送信エラー)、
		///  Ack_BUFFEFULL:2：Ackバッファアンダーフロー、
		///  Ack_NOTINIT:  3：Ack初期化未(pson_init)、
		///  Ack_NOACK:    4：Ack不在、
		///  Ack_VSEQERR:  5：v再送時の不一致、
		///  Ack_NETERR:   6：ネットワーク異常,
		///  Ack_SYSERR:   7：システムエラー)</param>
		private void CbSendComplete( int nNodeNo, int nTransactionCode, int nResult )
		{
			if (!m_oControl.IsNotifyMessageNo((ushort)nTransactionCode))
			{
				// For message numbers the control does not report, only failures are logged and
				// successful completions are dropped silently.
				if (nResult != Const.Dll.SendCompleteResult.Normal)
				{
					m_oControl.PutEventLogWarn("<FL_KE::CbSendComplete>Send failed[NodeNo=" + nNodeNo.ToString() + ", MessageNo=" + nTransactionCode.ToString() + ", Result=" + nResult.ToString() + "].");
				}
				return;
			}
			// Normal raises send-completed, and each listed failure code raises its own message
			// error. Codes without a case are only logged as warnings.
			switch (nResult)
			{
				case Const.Dll.SendCompleteResult.Normal:
					m_oControl.OnSendCompleted((byte)nNodeNo, (ushort)nTransactionCode);
					break;
				case Const.Dll.SendCompleteResult.BufferFull:
					m_oControl.OnMessageError((byte)nNodeNo, (ushort)nTransactionCode, MessageErrorNumberEnum.AckBufferFull);
					break;
				case Const.Dll.SendCompleteResult.NotInitial:
					m_oControl.OnMessageError((byte)nNodeNo, (ushort)nTransactionCode, MessageErrorNumberEnum.AckNotInitial);
					break;
				case Const.Dll.SendCompleteResult.AckNone:
					m_oControl.OnMessageError((byte)nNodeNo, (ushort)nTransactionCode, MessageErrorNumberEnum.AckNone);
					break;
				case Const.Dll.SendCompleteResult.VseqError:
					m_oControl.OnMessageError((byte)nNodeNo, (ushort)nTransactionCode, MessageErrorNumberEnum.AckVseqError);
					break;
				case Const.Dll.SendCompleteResult.FormatError:
					m_oControl.OnMessageError((byte)nNodeNo, (ushort)nTransactionCode, MessageErrorNumberEnum.AckFormatError);
					break;
				default:
					m_oControl.PutEventLogWarn("<FL_KE::CbSendComplete>Invalid Result[" + nResult.ToString() + "].");
					break;
			}
		}

		#endregion

		#region "99.ライブラリエラー状態(V1.9～)"

		/// <summary>
		/// 99.ライブラリエラー状態（V1.9～）
		/// </summary>
		/// <param name="nErrorCode">発生したエラーのエラーコード</param>
		/// <param name="nSpecCode">エラーの付属情報(通常はZero、NetError:1:リング停止状態、2:異常フレーム受信)</param>
		private void CbError( int nErrorCode, int nSpecCode )
		{
			// The known error codes each map to a LinkErrorNumberEnum value and pass nSpecCode
			// through. Unrecognised codes are only logged.
			switch (nErrorCode)
			{
				case Const.Dll.ErrorCode.System:
					m_oControl.OnLinkError(LinkErrorNumberEnum.SystemError, nSpecCode);
					break;
				case Const.Dll.ErrorCode.Network:
					m_oControl.OnLinkError(LinkErrorNumberEnum.NetworkError, nSpecCode);
					break;
				case Const.Dll.ErrorCode.Fatal:
					m_oControl.OnLinkError(LinkErrorNumberEnum.FatalError, nSpecCode);
					break;
				case Const.Dll.ErrorCode.Protocol:
					m_oControl.OnLinkError(LinkErrorNumberEnum.ProtocolError, nSpecCode);
					break;
				case Const.Dll.ErrorCode.Security:
					m_oControl.OnLinkError(LinkErrorNumberEnum.SecurityError, nSpecCode);
					break;
				default:
					m_oControl.PutEventLogWarn("<FL_KE::CbError>Invalid ErrorCode[" + nErrorCode.ToString() + "].");
					break;
			}
		}

		#endregion

		#region "24.ベンダーメッセージ受信状態(V1.9～)"

		private unsafe void CbRecvReqVendorMessage( int nNodeNo, int nMulti, byte* pVendorName, byte* pSubCode,
			int nBytes, byte* pData )
		{
			// The name and sub-code are wrapped at their fixed sizes and the data at nBytes before
			// deciding how to respond.
			FLnetObject oVendorName = new FLnetObject(Const.Val.VendorNameSize, pVendorName);
			FLnetObject oSubCode = new FLnetObject(Const.Val.SubCodeSize, pSubCode);
			FLnetObject oData = new FLnetObject((uint)nBytes, pData);
			// When vendor messages are switched off, a unicast request (nMulti 0) gets a
			// NotSupport reply with empty data and a multicast request gets no reply. In neither
			// case is the control notified.
			if (!m_oControl.VendorMessageSupport)
			{
				if (nMulti.Equals(0))
				{
					int rtc = RepVendorMessage((byte)nNodeNo, ReplyMessageResultEnum.NotSupport, oVendorName, oSubCode,
						new FLnetObject());
					if (rtc != Const.Dll.Return.Normal)
					{
						m_oControl.PutEventLogError("<FL_KE::CbRecvReqVendorMessage>RepVendorMessage failed[rtc=" + rtc.ToString() + "].");
					}
				}
			}
			else
			{
				// With support on, the control gets the request and decides on any reply. nMulti
				// is passed as a bool.
				m_oControl.OnVendorMessageRequested((byte)nNodeNo, nMulti != 0, oVendorName, oSubCode, oData);
			}
		}

		#endregion

		#region "25.ベンダーメッセージ返信受信状態(V1.9～)"

		private unsafe void CbRecvRepVendorMessage( int nNodeNo, int nResult, byte* pVendorName, byte* pSubCode,
			int nBytes, byte* pData )
		{
			FLnetObject oVendorName = new FLnetObject(Const.Val.VendorNameSize, pVendorName);
			FLnetObject oSubCode = new FLnetObject(Const.Val.SubCodeSize, pSubCode);
			FLnetObject oData = new FLnetObject();
			ReplyMessageResultEnum Result = (ReplyMessageResultEnum)nResult;
			// Normal and Error both wrap nBytes from pData, while NotSupport passes an empty
			// object. Unknown results are logged as warnings.
			switch (Result)
			{
				case ReplyMessageResultEnum.Normal:
					oData = new FLnetObject((uint)nBytes, pData);
					goto case ReplyMessageResultEnum.NotSupport;
				case ReplyMessageResultEnum.Error:
					oData = new FLnetObject((uint)nBytes, pData);
					goto case ReplyMessageResultEnum.NotSupport;
				case ReplyMessageResultEnum.NotSupport:
					m_oControl.OnVendorMessageReplied((byte)nNodeNo, oVendorName, oSubCode, Result, oData);
					break;
				default:
					m_oControl.PutEventLogWarn("<FL_KE::CbRecvRepVendorMessage>Invalid Result[" + nResult.ToString() + "].");
					break;
			}
		}

		#endregion

		#region "26.スレーブノード状態変更状態"

		/// <summary>
		/// 26.スレーブノード状態変更状態（V3.x）
		/// 【機能】
		/// ネットワークのマスタードライバが、Linkinプロトコルパケットをスレーブノードに送信した際に
		/// 対象スレーブノードが正の応答を返信した状態、もしくはネットワークのマスタードライバが
		/// Link離脱プロトコルパケットを送信した際に対象スレーブノードがLink離脱(異常時のLink離脱は除く)した
		/// 状態を、ユーザインタフェースに通知する。
		/// </summary>
		/// <param name="nNodeNo">対象ノードアドレス</param>
		/// <param name="nReason">状態変更理由(3:LinkIn状態に変更、2:LinkOut状態に変更)</param>
		/// <returns>なし</returns>
		/// <remarks></remarks>
		private void CbLinkInSlave( int nNodeNo, int nReason )
		{
			// nReason is not passed on; the control learns only the node number.
			m_oControl.OnLinkInSlave((byte)nNodeNo);
		}
		/// <summary>
		/// Forwards the slave leave with the node number narrowed to byte.
		/// </summary>
		private void CbLinkOutSlave( int nNodeNo )
		{
			m_oControl.OnLinkOutSlave((byte)nNodeNo);
		}

		#endregion

		#region "27.入力データ更新状態"

		/// <summary>
		/// 27.入力データ更新状態（V3.x）
		/// 【機能】
		/// ネットワークのマスタードライバがスレーブノードから
		/// 入力データを受信した状態を、ユーザインタフェースに通知する。
		/// </summary>
		/// <param name="nNodeNo">対象ノードアドレス</param>
		/// <returns>なし</returns>
		/// <remarks></remarks>
		private void CbInputDataRefresh( int nNodeNo )
		{
			// Only the node number is passed; the control reads the data itself through the
			// ReadInput* methods.
			m_oControl.OnInputDataChanged((byte)nNodeNo);
		}

		#endregion

		#region "28.入力状態変更状態"

		/// <summary>
		/// 28.入力状態変更状態（V3.x）
		/// 【機能】
		/// ネットワークのマスタードライバがスレーブノードから
		/// ステータス情報を取得成功した状態を、ユーザインタフェースに通知する。
		/// </summary>
		/// <param name="nNodeNo">対象ノードアドレス</param>
		/// <returns>なし</returns>
		/// <remarks></remarks>
		private void CbInputStatusRefresh( int nNodeNo )
		{
			// Only the node number is passed; the status is read through GetInputStatus.
			m_oControl.OnInputStatusChanged((byte)nNodeNo);
		}

		#endregion

		#region "29.ネットワークパラメータ書き込み要求状態"

		private void CbRecvReqWriteNetParam( int NodeNo, int Common1Addr, int Common1Bytes, int Common2Addr, int Common2Words, IntPtr NodeName, int SetMask )
		{
			// Common #1 arrives in bytes and is halved to words, as in SetConfigParam below.
			CommonArea Area = new CommonArea((ushort)(Common1Addr / 2), (ushort)(Common1Bytes / 2), (ushort)Common2Addr, (ushort)Common2Words);
			// Bit 0 of SetMask says the common areas are to be written and bit 1 the node name.
			// The control receives both flags with the values.
			bool bComm = Library.GetBit((ushort)SetMask, 0);
			bool bName = Library.GetBit((ushort)SetMask, 1);

			// Const.Val.NodeNameSize bytes are read from the pointer and decoded with the system
			// default code page, including any trailing zero bytes.
			byte[] byNodeName = Library.GetBytePtrToByteArr(NodeName, Const.Val.NodeNameSize);
			string sNodeName = System.Text.Encoding.Default.GetString(byNodeName);

			m_oControl.OnNetParamWriteRequested((byte)NodeNo, Area, sNodeName, bComm, bName);
		}

		#endregion

		#region "30.機器動作状態変更要求状態"

		private void CbRecvReqControlEquipment( int NodeNo, int Command )
		{
			// Any nonzero command counts as run.
			bool bCommand = (Command != 0);
			m_oControl.OnRunStopRequested((byte)NodeNo, bCommand);
		}

		#endregion

        #region "31.MeasureTokenTime Status Changed State"
        private void CbChangeTokenTimeMeasureStatus(int Status, int Sender)
        {
            // Status is cast straight to MeasureStatusEnum without a range check, and a nonzero
            // Sender becomes true.
            bool bSender = (Sender != 0);
            m_oControl.OnMeasureTokenTimeChanged((MeasureStatusEnum)Status, bSender);
        }

        #endregion

        #region "32.MeasureDataLog Status Changed State"
        /// <summary>
        /// 32.測定開始要求受信状態（MeasureDataLog）
        /// </summary>
        /// <returns>なし</returns>
        /// <remarks></remarks>
        private void CbChangeDataLogMeasureStatus(int Status, int Sender)
        {
            // Same conversion as the token-time status change.
            bool bSender = (Sender != 0);
            m_oControl.OnMeasureDataLogChanged((MeasureStatusEnum)Status, bSender);
        }
        #endregion

        #region "40.メモリ領域リード要求受信状態(SettingTool)"

        /// <summary>
        /// 40.メモリ領域リード要求受信状態(SettingTool)(V3.x)
        /// 【機能】
        /// 対象ノード（自ノード）の共通１メモリの領域を対象とした
        /// メモリ領域リード要求機能実装を任意のユーザインタフェースへ通知し、
        /// ユーザインタフェースの機能実装部で任意の応答／返信をＦＬ－netライブラリへ通知する。
        /// ※設定専用ツール以外からの共通メモリへのアドレスアクセスの場合も本コールバックを通って返値が返される。
        /// </summary>
        /// <param name="SettingToolAddr">メッセージ送信元の設定専用ツールアドレス</param>
        /// <param name="Addr">共通１メモリ／共通２メモリの対象ノードボードメモリアドレス</param>
        /// <param name="Bytes">要求bufferbit長(リード時：readRequestBlock.readbit長+8、ライト時is writeRequestBlock.blocksBit長+8)</param>
        /// <param name="Data">返信応答data</param>
        /// <returns>なし</returns>
        /// <remarks></remarks>
        private void CbRecvReqReadByteBlockFromSettingTool(uint SettingToolAddr, uint Addr, int Bytes, ref HFA_REPLY_DATA Data)
        {
            FLnetObject oData = new FLnetObject();
            int Result = 0;
            // Uses the same control call as a network read, but the answer goes into Data instead
            // of a Rep* call: Result 0 with zero error bytes on success, or Result 1 with the
            // control's error code as the single error byte.
            byte byErrorCode = m_oControl.NotifyReadByteBlock(Addr, (uint)Bytes, ref oData);
            if (byErrorCode != 0)
            {
                Result = 1;
            }

            //返値作成
            if (Result == 0)
            {
                byte[] byteData = (byte[])oData;
                // The read data is copied into the 1024-element Data array that arrived with the
                // struct, so the fixed-size field keeps its length when it is marshalled back.
                byteData.CopyTo(Data.Data, 0);
                Data.Result = Result;					//正常
                Data.ErrBytes = 0;
            }
            else
            {
                Data.Result = Result;					//エラー
                Data.ErrBytes = 1;
                Data.Data[0] = byErrorCode;		//ReplyMessageResults.Error
            }
        }

        #endregion

        #region "41.メモリ領域ライト要求受信状態(SettingTool)"

        /// <summary>
        /// 41.メモリ領域ライト要求受信状態(SettingTool)(V3.x)
        /// 【機能】
        /// 対象ノード（自ノード）の共通１メモリの領域を対象とした
        /// メモリ領域ライト要求機能実装を任意のユーザインタフェースへ通知し、
        /// ユーザインタフェースの機能実装部で任意の応答／返信をＦＬ－netライブラリへ通知する。
        /// ※設定専用ツール以外からの共通メモリへのアドレスアクセスの場合も本コールバックを通って返値が返される。
        /// </summary>
        /// <param name="SettingToolAddr">メッセージ送信元の設定専用ツールアドレス</param>
        /// <param name="Addr">対象ノードボードメモリアドレス(読み込みの開始アドレス)</param>
        /// <param name="Bytes">対象ノードボードメモリバイト数(読み込みのサイズ)</param>
        /// <param name="InData">読み込みデータ(Buffer Size:1024)</param>
        /// <param name="OutData">返信せ応答data</param>
        /// <returns>なし</returns>
        /// <remarks></remarks>
        private void CbRecvReqWriteByteBlockFromSettingTool(uint SettingToolAddr, uint Addr, int Bytes, IntPtr InData, ref HFA_REPLY_DATA OutData)
        {
            //入力データ作成
            FLnetObject oInData = Library.GetBytePtrToByteArr(InData, Bytes);
            int Result = 0;
            // InData is read as Bytes bytes. On success nothing is written into OutData.Data; only
            // Result 0 and ErrBytes 0 are set.
            byte byErrorCode = m_oControl.NotifyReqWriteByteBlock(Addr, (uint)Bytes, oInData);
            if (byErrorCode != 0)
            {
                Result = 1;
            }

            //返値作成
            if (Result == 0)
            {
                OutData.Result = Result;					//正常
                OutData.ErrBytes = 0;
            }
            else
            {
                OutData.Result = Result;					//エラー
                OutData.ErrBytes = 1;
                OutData.Data[0] = byErrorCode;		//ReplyMessageResults.Error
            }
        }

        #endregion

        #region "42.ワード列リード要求受信状態(SettingTool)"

        /// <summary>
		/// 42.ワード列リード要求受信状態(SettingTool)(V3.x)
		/// 【機能】
		/// 対象ノード（自ノード）の共通１メモリの領域を対象とした
		/// ワード列リード要求機能実装を任意のユーザインタフェースへ通知し、
		/// ユーザインタフェースの機能実装部で任意の応答／返信をＦＬ－netライブラリへ通知する。
		/// ※設定専用ツール以外からの共通メモリへのアドレスアクセスの場合も本コールバックを通って返値が返される。
		/// </summary>
		/// <param name="SettingToolAddr">メッセージ送信元の設定専用ツールアドレス</param>
		/// <param name="Addr">共通１メモリ／共通２メモリの対象ノードボードメモリアドレス</param>
		/// <param name="Words">要求bufferetbit長(リード時：readRequestBlock.blockBit長 ÷ 16+4、ライト時iswriteRequestBlock.blocksBit長 ÷ 16+4、最大1024ワード)</param>
		/// <param name="Data">返信応答データ</param>
		/// <returns>なし</returns>
		/// <remarks></remarks>
        private void CbRecvReqReadWordBlockFromSettingTool(uint SettingToolAddr, uint Addr, int Words, ref HFA_REPLY_DATA Data)
        {
            FLnetObject oData = new FLnetObject();
            int Result = 0;
            // Word version of the setting-tool read. The word data converted to bytes is copied
            // into the front of the 1024-byte Data area.
            byte byErrorCode = m_oControl.NotifyReadWordBlock(Addr, (uint)Words, ref oData);
            if (byErrorCode != 0)
            {
                Result = 1;
            }

            //返値作成
            if (Result == 0)
            {
                byte[] byteData = (byte[])oData;
                byteData.CopyTo(Data.Data, 0);
                Data.Result = Result;					//正常
                Data.ErrBytes = 0;
            }
            else
            {
                Data.Result = Result;					//エラー
                Data.ErrBytes = 1;
                Data.Data[0] = byErrorCode;		//ReplyMessageResults.Error
            }
        }

        #endregion

        #region "43.ワード列ライト要求受信状態(SettingTool)"

        /// <summary>
        /// 43.ワード列ライト要求受信状態(SettingTool)(V3.x)
        /// 【機能】
        /// 対象ノード（自ノード）の共通１メモリの領域を対象とした
        /// ワード列ライト要求機能実装を任意のユーザインタフェースへ通知し、
        /// ユーザインタフェースの機能実装部で任意の応答／返信をＦＬ－netライブラリへ通知する。
        /// ※設定専用ツール以外からの共通メモリへのアドレスアクセスの場合も本コールバックを通って返値が返される。
        /// </summary>
        /// <param name="SettingToolAddr">メッセージ送信元の設定専用ツールアドレス</param>
        /// <param name="Addr">対象ノードボードメモリアドレス(読み込みの開始アドレス)</param>
        /// <param name="Words">対象ノードボードメモリワード数(読み込みのワード数)</param>
        /// <param name="InData">読み込みデータ(Buffer Size:1024)</param>
        /// <param name="OutData">返信往応答データ</param>
        /// <returns>なし</returns>
        /// <remarks></remarks>
        private void CbRecvReqWriteWordBlockFromSettingTool(uint SettingToolAddr, uint Addr, int Words, IntPtr InData, ref HFA_REPLY_DATA OutData)
        {
            //入力データ作成
            FLnetObject oInData = Library.GetBytePtrToByteArr(InData, Words*2);
            int Result = 0;
            // InData holds Words * 2 bytes; for example, 4 words read 8 bytes. The reply fields
            // follow the byte-write handler.
            byte byErrorCode = m_oControl.NotifyWriteWordBlock(Addr, (uint)Words, oInData);
            if (byErrorCode != 0)
            {
                Result = 1;
            }

            //返値作成
            if (Result == 0)
            {
                OutData.Result = Result;					//正常
                OutData.ErrBytes = 0;
            }
            else
            {
                OutData.Result = Result;					//エラー
                OutData.ErrBytes = 1;
                OutData.Data[0] = byErrorCode;		//ReplyMessageResults.Error
            }
        }

        #endregion

        #region "44.ネットワークパラメータ書き込み要求受信状態(SettingTool)"

        /// <summary>
		/// 44.ネットワークパラメータ書き込み要求受信状態(SettingTool)(V3.x)
		/// 【機能】
		/// 対象ノード（自ノード）の共通１領域／共通２領域／ノード名称を対象とした
		/// ネットワークパラメータ書き込み要求機能実装を任意のユーザインタフェースへ通知し、
		/// ユーザインタフェース部で任意の応答／返信を共通メモリ領域のアドレス／サイズ、
		/// ノード名称へ反映を行った場合、ＦＬ－netライブラリへ通知する。
		/// ※設定専用ツール以外からの共通メモリへのアドレスアクセスの場合も本コールバックを通って返値が返される。
		/// </summary>
		/// <param name="SettingToolAddr">メッセージ送信用の設定専用ツールアドレス</param>
		/// <param name="CM">本ノードへ設定を行う共通メモリアドレス／サイズの情報</param>
		/// <param name="NodeName">本ノードへ設定を行うノード名称</param>
		/// <param name="SetMask">ToolNetReqWriteNodeItems</param>
		/// <param name="Data">返信応答データ</param>
		/// <param name="Join">Link参加(1) Disable : 参加しない</param>
		/// <returns>なし</returns>
		/// <remarks></remarks>
        private void CbRecvReqWriteNetParamFromSettingTool(uint SettingToolAddr, ref HFA_COMMON_MEMORY CM, IntPtr NodeName, int SetMask, ref HFA_REPLY_DATA Data, ref int Join)
        {
            //ネットパラメータ作成
            CommonArea oArea = new CommonArea((ushort)CM.Addr1, (ushort)CM.Size1, (ushort)CM.Addr2, (ushort)CM.Size2);

            //設定項目作成
            bool bComm = Library.GetBit((ushort)SetMask, 0);
            // Bit 0 of SetMask selects the common areas and bit 1 the node name. The area values
            // above are used as received, with no halving.
            bool bName = Library.GetBit((ushort)SetMask, 1);

            //ノード名取得
            byte[] byNodeName = Library.GetBytePtrToByteArr(NodeName, Const.Val.NodeNameSize);
            // Decodes the fixed-size name with the system default code page, keeping any trailing
            // zero bytes as characters.
            string sNodeName = System.Text.Encoding.Default.GetString(byNodeName);

            // There are three outcomes. Enable from the control writes Result 0 with Join taken
            // from bJoin. Disable writes Result 1 with one error byte of 1 and Join 0. A false
            // return writes Result 2 with Join 0. If eRC holds any other value, Data and Join are
            // left as received.
            RequestedMessageResultEnum eRC = RequestedMessageResultEnum.Disable;
            bool bJoin = false;
            if (m_oControl.OnNetParamWriteRequestedFromSettingTool(SettingToolAddr, oArea, sNodeName, bComm, bName, ref eRC, ref bJoin))
            {
                switch (eRC)
                {
                    case RequestedMessageResultEnum.Enable:
                        Join = (bJoin ? 1 : 0);
                        Data.Result = 0;
                        Data.ErrBytes = 0;
                        break;
                    case RequestedMessageResultEnum.Disable:
                        Join = 0;
                        Data.Result = 1;
                        Data.ErrBytes = 1;
                        Data.Data[0] = 1;
                        break;
                }
            }
            else
            {
                Join = 0;
                Data.Result = 2;						// exec ng
                Data.ErrBytes = 0;
                Data.Data[0] = 0;
            }
        }

        #endregion

        #region "45.機器動作状態変更要求受信状態(SettingTool)"

        /// <summary>
        /// 45.機器動作状態変更要求受信状態(SettingTool)(V3.x)
        /// 【機能】
        /// 対象ノード（自ノード）を対象とした、機器動作状態変更要求機能実装を
        /// 任意のユーザインタフェースへ通知し、
        /// ユーザインタフェース部で任意の応答／返信を行った場合、
        /// ＦＬ－netライブラリへ通知する。
        /// </summary>
        /// <param name="SettingToolAddr">メッセージ送信元の設定ソールアドレス</param>
        /// <param name="Command">変更する機器の動作状態</param>
        /// <param name="Data">返信応答データ</param>
        /// <returns>なし</returns>
        /// <remarks></remarks>
        private void CbRecvReqControlEquipmentFromSettingTool(uint SettingToolAddr, int Command, ref HFA_REPLY_DATA Data)
        {
            // Same outcomes as the network-parameter callback, without Join: Enable writes Result
            // 0, Disable writes Result 1 with error byte 1, and a false return writes Result 2.
            bool bCommand = (Command != 0);
            RequestedMessageResultEnum eRC = RequestedMessageResultEnum.Disable;
            if (m_oControl.OnRunStopRequestedFromSettingTool(SettingToolAddr, bCommand, ref eRC))
            {
                switch (eRC)
                {
                    case RequestedMessageResultEnum.Enable:
                        Data.Result = 0;
                        Data.ErrBytes = 0;
                        Data.Data[0] = 0;	//通常時は設定していても返信内容は反映されない。（Dsableの場合のみ設定内容を反映する。）
                        break;
                    case RequestedMessageResultEnum.Disable:
                        Data.Result = 1;					//実行NG
                        Data.ErrBytes = 1;
                        Data.Data[0] = 1;
                        break;
                }
            }
            else
            {
                Data.Result = 2;						// exec ng
                Data.ErrBytes = 0;
                Data.Data[0] = 0;
            }
        }

        #endregion

        #region "46.I/O情報設定要求受信状態(SettingTool)"

        /// <summary>
        /// 46.I/O情報設定要求受信状態(SettingTool)(V3.x)
        /// 【機能】
        /// I/O情報設定要求機能実装を任意のユーザインタフェースへ通知し、
        /// ユーザインタフェース部で任意の応答／返信を行い、I/O情報設定能を実施した場合、
        /// ＦＬ－netライブラリへ通知する。
        /// </summary>
        /// <param name="SettingToolAddr">メッセージ送信元の設定ソールアドレス</param>
        /// <param name="IO">I/O情報設定内容</param>
        /// <param name="Result">exec ok 時 : 0、exec ng 時 : 1</param>
        /// <returns>なし</returns>
        /// <remarks></remarks>
        private void CbRecvReqSetIOFromSettingTool(uint SettingToolAddr, ref HFA_SLAVES_INFO IO, ref int Result)
        {
            // A null table, or a count beyond the table length, is answered with Result 2 before
            // any copying, so the loop below cannot index past Infos.
            if (IO.Infos == null || IO.Number > IO.Infos.Length)
            {
                Result = 2;		// exec ng
                return;
            }
            // Copies the first Number entries into IOInfo, casting the unsigned addresses and
            // sizes to short as GetIO does.
            IOInfo[] oInfo = new IOInfo[IO.Number];
            for (int i = 0; i < oInfo.Length; i++)
            {
                oInfo[i].InDataAddress = (short)IO.Infos[i].InDataAddress.Address;
                oInfo[i].InDataArea = IO.Infos[i].InDataAddress.Area;
                oInfo[i].InDataSize = (short)IO.Infos[i].InDataSize;
                oInfo[i].InputPoint = IO.Infos[i].InputPoint;
                oInfo[i].InStateAddress = (short)IO.Infos[i].InStatusAddress.Address;
                oInfo[i].InStateArea = IO.Infos[i].InStatusAddress.Area;
                oInfo[i].NodeNo = IO.Infos[i].NodeNo;
                oInfo[i].OutDataAddress = (short)IO.Infos[i].OutDataAddress.Address;
                oInfo[i].OutDataArea = IO.Infos[i].OutDataAddress.Area;
                oInfo[i].OutDataSize = (short)IO.Infos[i].OutDataSize;
                oInfo[i].OutputPoint = IO.Infos[i].OutputPoint;
                oInfo[i].OutStateAddress = (short)IO.Infos[i].OutStatusAddress.Address;
                oInfo[i].OutStateArea = IO.Infos[i].OutStatusAddress.Area;
            }

            RequestedMessageResultEnum eRC = RequestedMessageResultEnum.Disable;
            // Enable gives Result 0, Disable Result 1 and a false return Result 2. Any other eRC
            // value leaves Result as received.
            if (m_oControl.OnSetIORequestedFromSettingTool(SettingToolAddr, oInfo, ref eRC))
            {
                switch (eRC)
                {
                    case RequestedMessageResultEnum.Enable:
                        Result = 0;
                        break;
                    case RequestedMessageResultEnum.Disable:
                        Result = 1;
                        break;
                }
            }
            else
            {
                Result = 2;		// exec ng
            }
        }

        #endregion

        #region "47.ノード環境パラメータ設定要求受信状態(SettingTool)"

        /// <summary>
        /// 47.ノード環境パラメータ設定要求受信状態(SettingTool)(V3.x)
        /// 【機能】
        /// ノード環境パラメータ設定要求機能実装を任意のユーザインタフェースへ通知し、
        /// ユーザインタフェース部で任意の応答／返信を行い、ノード環境パラメータ設定情報への反映を行った場合、
        /// ＦＬ－netライブラリへ通知する。
        /// </summary>
        /// <param name="SettingToolAddr">メッセージ送信元の設定ソールアドレス</param>
        /// <param name="Config">環境パラメータ情報</param>
        /// <param name="SetMask">ToolNetReqWriteParamItems([メンバ変数].[bmWriteMask]))</param>
        /// <param name="Result">exec ok 時 : 0、exec ng 時 : 1</param>
        /// <param name="Join">schedule ok : 0(after receive join local node) join : 1、schedule ng : 1(-- fix join)、(join local node 1 miss -> join)</param>
        /// <returns>なし</returns>
        /// <remarks></remarks>
        private void CbRecvReqSetConfigParamFromSettingTool(uint SettingToolAddr, ref HFA_CONFIG_PARAM Config, int SetMask, ref int Result, ref int Join)
        {
            // Common 1 arrives in bytes and is halved to words; common 2 is already in words. For
            // example, Common1Bytes = 64 becomes 32 words.
            CommonArea oArea = new CommonArea((ushort)(Config.Common1Addr / 2), (ushort)(Config.Common1Bytes / 2), (ushort)Config.Common2Addr, (ushort)Config.Common2Words);

            //設定項目作成
            bool bComm = Library.GetBit((ushort)SetMask, 0);
            bool bName = Library.GetBit((ushort)SetMask, 1);
            // Bits 0 to 3 of SetMask select the common areas, the node name, the token watch time
            // and the minimum frame interval.
            bool bToken = Library.GetBit((ushort)SetMask, 2);
            bool bInterval = Library.GetBit((ushort)SetMask, 3);

            //ノード名取得
            string sNodeName = System.Text.Encoding.Default.GetString(Config.NodeName);

            // Unlike the network-parameter callback, Disable here still passes bJoin through to
            // Join; only a false return forces Join to 0.
            RequestedMessageResultEnum eRC = RequestedMessageResultEnum.Disable;
            bool bJoin = false;
            // The token watch time and minimum frame interval are passed to the control as raw
            // ints, with no scaling.
            if (m_oControl.OnSetConfigParamRequestedFromSettingTool(SettingToolAddr, oArea, Config.TokenWatchTime, Config.MinFrameInterval, sNodeName, bComm, bName, bToken, bInterval, ref eRC, ref bJoin))
            {
                switch (eRC)
                {
                    case RequestedMessageResultEnum.Enable:
                        Result = 0;
                        Join = (bJoin ? 1 : 0);
                        break;
                    case RequestedMessageResultEnum.Disable:
                        Result = 1;
                        Join = (bJoin ? 1 : 0);
                        break;
                }
            }
            else
            {
                Result = 2;		// exec ng
                Join = 0;
            }
        }

        #endregion

        #region "48.ノードリセット要求受信状態(SettingTool)"

        /// <summary>
        /// 48.ノードリセット要求受信状態(SettingTool)(V3.x)
        /// 【機能】
        /// ノードリセット要求機能実装を任意のユーザインタフェースへ通知し、
        /// ユーザインタフェース部で任意の応答／返信した場合、
        /// 対象ノードのリセット（ノード環境パラメータ設定への基づき対象ノードの再起動）を行ったのち、
        /// FL-netライブラリへ通知する。
        /// </summary>
        /// <param name="SettingToolAddr">メッセージ送信元の設定ソールアドレス</param>
        /// <param name="Result">exec ok 時 : 0、exec ng 時 : 1</param>
        /// <param name="Join">schedule ok : 0(after receive join local node) join : 1、schedule ng : 1(-- fix join) 、(join local node 1 miss -> join)</param>
        /// <returns>なし</returns>
        /// <remarks></remarks>
        private void CbRecvReqResetNodeFromSettingTool(uint SettingToolAddr, ref int Result, ref int Join)
        {
            RequestedMessageResultEnum eRC = RequestedMessageResultEnum.Disable;
            bool bJoin = false;
            // The control decides whether the reset is accepted and whether to join afterwards.
            // Enable and Disable both pass bJoin through, and a false return writes Result 2 and
            // Join 0.
            if (m_oControl.OnResetNodeRequestedFromSettingTool(SettingToolAddr, ref eRC, ref bJoin))
            {
                switch (eRC)
                {
                    case RequestedMessageResultEnum.Enable:
                        Result = 0;
                        Join = (bJoin ? 1 : 0);
                        break;
                    case RequestedMessageResultEnum.Disable:
                        Result = 1;
                        Join = (bJoin ? 1 : 0);
                        break;
                }
            }
            else
            {
                Result = 2;		// exec ng
                Join = 0;
            }
        }

        #endregion
	}
}
