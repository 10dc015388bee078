/*
 * Describes the I/O assignment of slave nodes. IOInfo holds one slave's node number with its
 * input, output and status areas, addresses, sizes and points, and IOInfos bundles a count with an
 * array of these. IOErrorEnum numbers assignment errors from 0 (Normal) to 12.
 */
namespace DALMEZA.FLnetCtrl
{
	public enum IOErrorEnum{
		Normal = 0,
	 	InvalidNodeNo = 1,
		IsMyNodeNo = 2,
		OverlapNodeNo = 3,
		InvalidArea = 4,
		InvalidAddress = 5,
		OverlapOutputData = 6,
		OverlapOutputArea = 7,
		InvalidOutputArea = 8,
		OverlapInputData = 9,
		OverlapInputArea = 10,
		InvalidInputArea = 11,
		InvalidPoint = 12,
	}
	
	public struct IOInfo{
		public byte NodeNo;
		public byte InDataArea;
		public short InDataAddress;
		public short InDataSize;
		public uint InputPoint;
		public byte OutDataArea;
		public short OutDataAddress;
		public short OutDataSize;
		public uint OutputPoint;
		public byte InStateArea;
		public short InStateAddress;
		public byte OutStateArea;
		public short OutStateAddress;
	}
	
	public struct IOInfos{
		public byte SlaveNum;
		public IOInfo[] Infos;
	}
}
