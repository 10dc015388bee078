/*
 * Opens a window that joins an FL-net link with the node number, local IP and send area given on
 * the command line, and logs each event of the control to a list box. Main turns the third
 * argument into a CommonArea through its type converter, which reads the same "A1,S1,A2,S2" text
 * the designer uses. MainForm sets every link parameter in its constructor and only sets LinkState
 * to LinkIn in Load, because NodeNo, NodeName and the send area are refused while linked in. Once
 * the node's own LinkIn event arrives, a one-second timer starts writing to the send area, and
 * each other node that links in is sent a user message.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DALMEZA.FLnetCtrl;

namespace FLnetCtrlExample
{
	/// <summary>
	/// FLnetCtrlの例です。
	///   FLnetCtrlExample.exe NODENO LOCALIP A1,S1,A2,S2
	/// 指定したノード番号、IPアドレス、コモンメモリ送信領域でリンクに参加し、送信領域の先頭にノード番号と
	/// 1秒毎に増える値を書き込み、リンクに参加したノードへユーザメッセージを送り、コントロールのイベントを
	/// ListBoxに表示します。
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			// Exactly three arguments are needed; with any other count the usage text is shown and
			// no form opens.
			if (args.Length != 3)
			{
				MessageBox.Show("FLnetCtrlExample.exe NODENO LOCALIP A1,S1,A2,S2", "FLnetCtrlExample");
				return;
			}
			// byte.Parse accepts 0–255, but the control itself refuses a NodeNo above 254 with an
			// FLnetException.
			Application.Run(new MainForm(byte.Parse(args[0]), args[1], (CommonArea)TypeDescriptor.GetConverter(typeof(CommonArea)).ConvertFromInvariantString(args[2])));
		}
	}

	internal class MainForm : Form
	{
		private readonly FLnetCtrl m_oFLnet = new FLnetCtrl();
		private readonly ListBox m_oList = new ListBox();
		private readonly Timer m_oTimer = new Timer();
		private ushort m_nCount;

		public MainForm(byte nNodeNo, string strLocalIP, CommonArea oCommonSend)
		{
			Text = "FLnetCtrl example - node " + nNodeNo;
			Width = 560;
			m_oList.Dock = DockStyle.Fill;
			Controls.Add(m_oList);
			Controls.Add(m_oFLnet);

			m_oFLnet.NodeNo = nNodeNo;
			m_oFLnet.NodeName = "EXAMPLE " + nNodeNo;
			m_oFLnet.LocalIP = strLocalIP;
			m_oFLnet.CommonSend = oCommonSend;
			// 領域2のワード1の変化を検出するタグ
			m_oFLnet.Common2Tags.Add(new Common2Tag(true, "word 1", Tag2TriggerEnum.WordChange, 1, 0, 0));

			// The handler runs for every node that links in, this one included, which tells them
			// apart by comparing with the own NodeNo.
			m_oFLnet.LinkIn += (s, e) =>
			{
				AddLine("LinkIn: node " + e.NodeNo);
				if (e.NodeNo == m_oFLnet.NodeNo)
				{
					// Writes start only after the own LinkIn, since reads and writes while linked
					// out return MyNodeLinkOut.
					m_oTimer.Start();
				}
				else
				{
					// The message carries a string as its data, and the receiving handler below
					// casts e.Data back to string.
					m_oFLnet.SendUserMessage(e.NodeNo, 1, "hello from node " + m_oFLnet.NodeNo);
				}
			};
			m_oFLnet.LinkOut += (s, e) => AddLine("LinkOut: node " + e.NodeNo);
			m_oFLnet.LinkError += (s, e) => AddLine("LinkError: " + e.Number + " (" + e.Param + ")");
			m_oFLnet.CommonChanged += (s, e) => AddLine("CommonChanged: node " + e.NodeNo + " " + e.CommonType + " " + e.CommonArea + " " + ReadFirstWord(e));
			m_oFLnet.Common1Tag += (s, e) => AddLine("Common1Tag: #" + e.TagIndex + " = " + e.NowValue);
			m_oFLnet.Common2Tag += (s, e) => AddLine("Common2Tag: #" + e.TagIndex + " = " + e.NowValue);
			m_oFLnet.UserMessageReceived += (s, e) => AddLine("UserMessageReceived: node " + e.NodeNo + " no." + e.MessageNo + " \"" + (string)e.Data + "\"");
			m_oFLnet.SendCompleted += (s, e) => AddLine("SendCompleted: node " + e.NodeNo + " no." + e.MessageNo);
			m_oFLnet.MessageError += (s, e) => AddLine("MessageError: node " + e.NodeNo + " no." + e.MessageNo + " " + e.Number);

			m_oTimer.Interval = 1000;
			m_oTimer.Tick += (s, e) => WriteWords();
			// Joining in Load comes after the control is on the form and every handler is
			// attached, so no early event is missed.
			Load += (s, e) =>
			{
				m_oFLnet.LinkState = LinkStateEnum.LinkIn;
				AddLine("LinkState: " + m_oFLnet.LinkState);
			};
		}

		/// <summary>
		/// 送信領域(領域2、無ければ領域1)の先頭に、ノード番号と1秒毎に増える値を書き込みます。
		/// </summary>
		private void WriteWords()
		{
			// Word 0 holds the node number and word 1 the counter; the counter is a ushort, so
			// after 65535 it wraps to 0.
			ushort[] naWords = { m_oFLnet.NodeNo, ++m_nCount };
			CommonArea oSend = m_oFLnet.CommonSend;
			// Area 2 is used whenever the send area has any area-2 words: with "0,4,0,8" the words
			// go to area-2 address 0, with "0,4,0,0" to area-1 address 0.
			MethodReturnEnum nReturn = (oSend.Size2 > 0)
				? m_oFLnet.WriteCommon2(oSend.Address2, naWords)
				: m_oFLnet.WriteCommon1(oSend.Address1, naWords);
			if (nReturn != MethodReturnEnum.Normal)
			{
				// Stopping on the first non-Normal result logs a failing write once instead of
				// every second.
				m_oTimer.Stop();
				AddLine("Write: " + nReturn);
			}
		}

		/// <summary>
		/// 変化した領域の先頭ワードを読み込みます。
		/// </summary>
		private string ReadFirstWord(CommonChangedEventArgs e)
		{
			FLnetObject oData;
			// The area is picked the same way as in WriteWords, and only its first word is read,
			// so the text looks like "[5]".
			if (e.CommonArea.Size2 > 0)
			{
				m_oFLnet.ReadCommon2(e.CommonArea.Address2, 1, out oData);
			}
			else
			{
				m_oFLnet.ReadCommon1(e.CommonArea.Address1, 1, out oData);
			}
			return "[" + string.Join(",", (ushort[])oData) + "]";
		}

		private void AddLine(string strText)
		{
			// Each line starts with the time to the millisecond, so events that arrive close
			// together keep their order on screen.
			m_oList.Items.Add(DateTime.Now.ToString("HH:mm:ss.fff") + " " + strText);
		}
	}
}
