using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace DALMEZA.FLnetCtrl.Tests
{
	/// <summary>
	/// Entry point of this assembly when it runs as a second node for the tests (one process is one
	/// node):  peer NODENO A1,S1,A2,S2 [NODENAME]
	/// It puts an FLnetCtrl on a form, links in as that node with that send area, prints "ready"
	/// when its own LinkIn event comes, prints every event as "event Name field=value ...", and runs
	/// the commands read from its standard input, answering each with "ok ..." or "error ...":
	///   set PROPERTY VALUE      (VALUE through the property's TypeConverter)
	///   call METHOD ARG...      (FLnetObject arguments as hex:0102, words:1,2 or text:abc)
	///   quit
	/// With VendorMessageSupport on, it answers each one-to-one vendor request with the request's
	/// data reversed.
	/// </summary>
	public static class Peer
	{
		private static FLnetCtrl s_oCtrl;

		public static int Main(string[] args)
		{
			if (args.Length < 3 || args[0] != "peer")
			{
				Console.WriteLine("usage: peer NODENO A1,S1,A2,S2 [NODENAME]");
				return 1;
			}
			Form oForm = new Form();
			using (TestNode.DismissTrialNotice())
			{
				s_oCtrl = new FLnetCtrl();
			}
			foreach (EventInfo oEvent in typeof(FLnetCtrl).GetEvents(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				if (!oEvent.Name.EndsWith("FromSettingTool"))
				{
					oEvent.AddEventHandler(s_oCtrl, Delegate.CreateDelegate(oEvent.EventHandlerType, new Printer(oEvent.Name), typeof(Printer).GetMethod("Handle")));
				}
			}
			oForm.Controls.Add(s_oCtrl);
			oForm.Load += delegate
			{
				s_oCtrl.NodeNo = byte.Parse(args[1]);
				s_oCtrl.CommonSend = (CommonArea)Convert(args[2], typeof(CommonArea));
				if (args.Length > 3)
				{
					s_oCtrl.NodeName = args[3];
				}
				s_oCtrl.LinkState = LinkStateEnum.LinkIn;
				Thread oReader = new Thread(() =>
				{
					string strLine;
					while ((strLine = Console.ReadLine()) != null && strLine != "quit")
					{
						string strCommand = strLine;
						oForm.Invoke((MethodInvoker)(() => Console.WriteLine(Run(strCommand))));
					}
					oForm.BeginInvoke((MethodInvoker)oForm.Close);
				});
				oReader.IsBackground = true;
				oReader.Start();
			};
			Application.Run(oForm);
			return 0;
		}

		private static string Run(string strLine)
		{
			string[] saWord = strLine.Split(' ');
			try
			{
				if (saWord[0] == "set")
				{
					PropertyInfo oProperty = typeof(FLnetCtrl).GetProperty(saWord[1]);
					oProperty.SetValue(s_oCtrl, Convert(saWord[2], oProperty.PropertyType), null);
					return "ok";
				}
				MethodInfo oMethod = typeof(FLnetCtrl).GetMethods().First(m => m.Name == saWord[1]);
				ParameterInfo[] oaParam = oMethod.GetParameters();
				object[] oaArg = new object[oaParam.Length];
				for (int i = 0; i < oaParam.Length; i++)
				{
					if (!oaParam[i].IsOut)
					{
						oaArg[i] = Convert(saWord[2 + i], oaParam[i].ParameterType);
					}
				}
				object oReturn = oMethod.Invoke(s_oCtrl, oaArg);
				return "ok " + oReturn + string.Concat(oaParam.Where(p => p.IsOut).Select(p => " " + Format(oaArg[p.Position])));
			}
			catch (Exception ex)
			{
				return "error " + (ex.InnerException ?? ex).Message;
			}
		}

		/// <summary>Converts a command word to a parameter or property value.</summary>
		public static object Convert(string strValue, Type oType)
		{
			if (oType == typeof(FLnetObject))
			{
				string strData = strValue.Substring(strValue.IndexOf(':') + 1);
				if (strValue.StartsWith("words:"))
				{
					return (FLnetObject)strData.Split(',').Select(ushort.Parse).ToArray();
				}
				if (strValue.StartsWith("text:"))
				{
					return (FLnetObject)strData;
				}
				return (FLnetObject)Enumerable.Range(0, strData.Length / 2).Select(i => System.Convert.ToByte(strData.Substring(i * 2, 2), 16)).ToArray();
			}
			return TypeDescriptor.GetConverter(oType).ConvertFromInvariantString(strValue);
		}

		/// <summary>Formats a value for a line: bytes in hex, arrays joined with commas.</summary>
		public static string Format(object oValue)
		{
			if (oValue is FLnetObject)
			{
				return "hex:" + BitConverter.ToString((byte[])(FLnetObject)oValue).Replace("-", "");
			}
			if (oValue is Array)
			{
				return string.Join(",", ((Array)oValue).Cast<object>());
			}
			if (oValue != null && oValue.GetType().IsValueType && !oValue.GetType().IsPrimitive && !oValue.GetType().IsEnum)
			{
				return "{" + string.Join(" ", oValue.GetType().GetFields().Select(f => f.Name + "=" + Format(f.GetValue(oValue)))) + "}";
			}
			return "" + oValue;
		}

		private sealed class Printer
		{
			private readonly string m_strName;
			public Printer(string strName)
			{
				m_strName = strName;
			}
			public void Handle(object sender, EventArgs e)
			{
				Console.WriteLine("event " + m_strName + string.Concat(e.GetType().GetFields().Select(f => " " + f.Name + "=" + Format(f.GetValue(e)))));
				if (m_strName == "LinkIn" && ((LinkInEventArgs)e).NodeNo == s_oCtrl.NodeNo)
				{
					Console.WriteLine("ready");
				}
				VendorMessageRequestedEventArgs oVendor = e as VendorMessageRequestedEventArgs;
				if (oVendor != null && !oVendor.Multi)
				{
					byte[] byData = (byte[])oVendor.Data;
					Array.Reverse(byData);
					s_oCtrl.RepVendorMessage(oVendor.NodeNo, ReplyMessageResultEnum.Normal, oVendor.VendorName, oVendor.SubCode, byData);
				}
			}
		}
	}
}
