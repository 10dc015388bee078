using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// One process is one FL-net node, so the tests of this process run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DALMEZA.FLnetCtrl.Tests
{
	/// <summary>
	/// The test process's own node: an FLnetCtrl on a shown Form, as an application holds it, with
	/// every event (but the setting tool's, whose handlers answer) recorded in order.
	/// </summary>
	internal sealed class TestNode : IDisposable
	{
		/// <summary>Title of the trial notice this process dismissed (it shows once per process).</summary>
		public static string TrialNoticeTitle;

		public readonly Form Form = new Form();
		public readonly FLnetCtrl Ctrl;
		private readonly List<KeyValuePair<string, EventArgs>> m_oEvents = new List<KeyValuePair<string, EventArgs>>();

		public TestNode()
		{
			using (DismissTrialNotice())
			{
				Ctrl = new FLnetCtrl();
			}
			foreach (EventInfo oEvent in typeof(FLnetCtrl).GetEvents(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				if (!oEvent.Name.EndsWith("FromSettingTool"))
				{
					oEvent.AddEventHandler(Ctrl, Delegate.CreateDelegate(oEvent.EventHandlerType, new Recorder(oEvent.Name, m_oEvents), typeof(Recorder).GetMethod("Handle")));
				}
			}
			Form.Controls.Add(Ctrl);
			Form.Show();
		}

		/// <summary>
		/// Clicks OK on the trial notice from within its own modal loop, as a user would.
		/// </summary>
		public static System.Windows.Forms.Timer DismissTrialNotice()
		{
			System.Windows.Forms.Timer oTimer = new System.Windows.Forms.Timer();
			oTimer.Interval = 100;
			oTimer.Tick += delegate
			{
				foreach (Form oForm in Application.OpenForms.Cast<Form>().ToArray())
				{
					if (oForm.GetType().Name == "MessageBoxForm")
					{
						TrialNoticeTitle = oForm.Text;
						oForm.Controls.OfType<Button>().First().PerformClick();
					}
				}
			};
			oTimer.Start();
			return oTimer;
		}

		private sealed class Recorder
		{
			private readonly string m_strName;
			private readonly List<KeyValuePair<string, EventArgs>> m_oEvents;
			public Recorder(string strName, List<KeyValuePair<string, EventArgs>> oEvents)
			{
				m_strName = strName;
				m_oEvents = oEvents;
			}
			public void Handle(object sender, EventArgs e)
			{
				lock (m_oEvents)
				{
					m_oEvents.Add(new KeyValuePair<string, EventArgs>(m_strName, e));
				}
			}
		}

		/// <summary>Events recorded so far with this name.</summary>
		public T[] Events<T>(string strName) where T : EventArgs
		{
			lock (m_oEvents)
			{
				return m_oEvents.Where(o => o.Key == strName).Select(o => (T)o.Value).ToArray();
			}
		}

		/// <summary>Waits (pumping the UI thread) for an event with this name that matches.</summary>
		public T WaitEvent<T>(string strName, Func<T, bool> oMatch = null, int nTimeout = 5000) where T : EventArgs
		{
			T oFound = null;
			WaitFor(() => (oFound = Events<T>(strName).FirstOrDefault(e => oMatch == null || oMatch(e))) != null, nTimeout);
			Assert.True(oFound != null, "no " + strName + " event");
			return oFound;
		}

		public void ClearEvents()
		{
			lock (m_oEvents)
			{
				m_oEvents.Clear();
			}
		}

		/// <summary>Pumps the UI thread until the condition holds or the time runs out.</summary>
		public static bool WaitFor(Func<bool> oCondition, int nTimeout = 5000)
		{
			Stopwatch oWatch = Stopwatch.StartNew();
			while (!oCondition())
			{
				if (oWatch.ElapsedMilliseconds > nTimeout)
				{
					return false;
				}
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return true;
		}

		/// <summary>Pumps the UI thread for a while.</summary>
		public static void Pump(int nTime)
		{
			WaitFor(() => false, nTime);
		}

		/// <summary>Links in with this node number and send area and waits for the own LinkIn event.</summary>
		public void LinkIn(byte nNodeNo, string strCommonSend = "0,0,0,0")
		{
			Ctrl.NodeNo = nNodeNo;
			Ctrl.CommonSend = (CommonArea)System.ComponentModel.TypeDescriptor.GetConverter(typeof(CommonArea)).ConvertFromInvariantString(strCommonSend);
			Ctrl.LinkState = LinkStateEnum.LinkIn;
			WaitEvent<LinkInEventArgs>("LinkIn", e => e.NodeNo == nNodeNo);
			Assert.Equal(LinkStateEnum.LinkIn, Ctrl.LinkState);
		}

		public void Dispose()
		{
			Form.Dispose();
		}
	}

	/// <summary>
	/// A second node in its own process: this assembly run with "peer" (see Peer.cs). It takes
	/// commands on its standard input and prints its control's events as lines.
	/// </summary>
	internal sealed class PeerNode : IDisposable
	{
		private readonly Process m_oProcess = new Process();
		private readonly List<string> m_oLines = new List<string>();

		public PeerNode(byte nNodeNo, string strCommonSend, string strNodeName = "PEER")
		{
			string strExe = typeof(PeerNode).Assembly.Location;
			bool bMono = Type.GetType("Mono.Runtime") != null;
			m_oProcess.StartInfo.FileName = bMono ? "mono" : strExe;
			m_oProcess.StartInfo.Arguments = (bMono ? "\"" + strExe + "\" " : "") + "peer " + nNodeNo + " " + strCommonSend + " " + strNodeName;
			m_oProcess.StartInfo.UseShellExecute = false;
			m_oProcess.StartInfo.RedirectStandardInput = true;
			m_oProcess.StartInfo.RedirectStandardOutput = true;
			m_oProcess.OutputDataReceived += (s, e) =>
			{
				if (e.Data != null)
				{
					lock (m_oLines)
					{
						m_oLines.Add(e.Data);
					}
				}
			};
			m_oProcess.Start();
			m_oProcess.BeginOutputReadLine();
			WaitLine("ready", 30000);
		}

		/// <summary>Sends a command and returns its answer line ("ok ..." or "error ...").</summary>
		public string Send(string strCommand)
		{
			int nCount = Lines("").Length;
			m_oProcess.StandardInput.WriteLine(strCommand);
			m_oProcess.StandardInput.Flush();
			string strAnswer = null;
			TestNode.WaitFor(() => (strAnswer = Lines("").Skip(nCount).FirstOrDefault(l => l.StartsWith("ok") || l.StartsWith("error"))) != null, 10000);
			Assert.True(strAnswer != null, "no answer to " + strCommand);
			return strAnswer;
		}

		/// <summary>Lines printed so far that start with this text.</summary>
		public string[] Lines(string strPrefix)
		{
			lock (m_oLines)
			{
				return m_oLines.Where(l => l.StartsWith(strPrefix)).ToArray();
			}
		}

		/// <summary>Waits (pumping the UI thread) for a line starting with this text.</summary>
		public string WaitLine(string strPrefix, int nTimeout = 5000)
		{
			string strLine = null;
			TestNode.WaitFor(() => (strLine = Lines(strPrefix).FirstOrDefault()) != null, nTimeout);
			Assert.True(strLine != null, "peer printed no line " + strPrefix + ": " + string.Join(" | ", Lines("")));
			return strLine;
		}

		public void Dispose()
		{
			try
			{
				m_oProcess.StandardInput.WriteLine("quit");
				m_oProcess.StandardInput.Flush();
			}
			catch (Exception)
			{
			}
			if (!m_oProcess.WaitForExit(5000))
			{
				m_oProcess.Kill();
			}
			m_oProcess.Dispose();
		}
	}
}
