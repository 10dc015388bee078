using System;
using System.Runtime.InteropServices;

namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// Win32APIの宣言[PC側内部でのみ使用]
	/// </summary>
	internal class Win32API
	{
		/// <summary>
		/// Kernelの宣言[PC側内部でのみ使用]
		/// </summary>
		public class Kernel
		{
			/// <summary>
			/// メモリーの内容をコピーします
			/// </summary>
			/// <param name="outDest">コピー先ポインタ</param>
			/// <param name="inSrc">コピー元ポインタ</param>
			/// <param name="inNumOfBytes">コピーのバイト数</param>
            [DllImport("Kernel32.Dll", EntryPoint = "RtlMoveMemory")]
            public unsafe static extern void CopyMemory([Out] void* outDest, [In] void* inSrc, [In] UInt32 inNumOfBytes);
        }

		/// <summary>
		/// Timerの宣言[PC側内部でのみ使用]
		/// </summary>
		public class Timer
		{
			/// <summary>
			/// [TimeSetEvent]コールバック
			/// </summary>
			/// <param name="uiID">ID</param>
			public delegate void TimerDelegate(int uiID, int uMsg, int dwUser, int dwNo1, int dwNo2);

			/// <summary>
			/// Sets a timer event that calls an application-defined callback function.
			/// </summary>
			/// <param name="uDelay">Event delay, in milliseconds. If this value is not in the range of the minimum and maximum event delays supported by the timer, the function returns an error.</param>
			/// <param name="uResolution">Resolution of the timer event, in milliseconds. The resolution increases with smaller values; a resolution of 0 indicates periodic events should occur with the greatest possible accuracy. To reduce system overhead, however, you should use the maximum value appropriate for your application. </param>
			/// <param name="lpFunction">Pointer to a callback function. </param>
			/// <param name="dwUser">User-supplied callback data. </param>
			/// <param name="uFlags">Timer event type. This parameter may be one of the following val</param>
			[DllImport("winmm.dll")]
            public static extern int timeSetEvent(int uDelay, int uResolution, TimerDelegate lpFunction, int dwUser, int uFlags);

			/// <summary>
			/// Cancels a specified timer event.
			/// </summary>
			/// <param name="uID">Timer event identifier. This identifier was returned by the timeSetEvent function when the timer event was set up.</param>
			[DllImport("winmm.dll")]
            public static extern int timeKillEvent(int uID);
		}
	}
}
