/*
 * Checks the control as a PropertyGrid on the test node's form shows and edits it. Properties must
 * sit under their categories, composite values must expand into their parts, and descriptions must
 * be present. Each composite value must also survive a round trip through its converter's text.
 * The tag collections must show a count and open their own editors. Values are also set through
 * property descriptors, the way the grid sets them, and then read back from the control.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DALMEZA.FLnetCtrl.Tests
{
	/// <summary>The control's properties as the designer's PropertyGrid shows and edits them.</summary>
	public class DesignerTests
	{
		[Fact]
		public void PropertiesShowInTheirCategoriesAndConvertThroughTheirText()
		{
			using (TestNode oNode = new TestNode())
			using (PropertyGrid oGrid = new PropertyGrid())
			{
				oNode.Form.Controls.Add(oGrid);
				oGrid.SelectedObject = oNode.Ctrl;
				GridItem oRoot = oGrid.SelectedGridItem;
				// The selected item sits somewhere in the tree, so the walk climbs to the root,
				// whose children are the category items.
				while (oRoot.Parent != null)
				{
					oRoot = oRoot.Parent;
				}
				// Single fails when the category is missing or appears more than once.
				GridItem oLinkIn = oRoot.GridItems.Cast<GridItem>().Single(o => o.Label == "[FL-net]参加パラメータ");
				Assert.Contains("NodeNo", oLinkIn.GridItems.Cast<GridItem>().Select(o => o.Label));
				GridItem oCommon = oRoot.GridItems.Cast<GridItem>().Single(o => o.Label == "[FL-net]コモンメモリ");
				GridItem oCommonSend = oCommon.GridItems.Cast<GridItem>().Single(o => o.Label == "CommonSend");
				Assert.True(oCommonSend.Expandable);
				// The labels are sorted before the comparison, so only the set of four names is
				// checked, not their order.
				Assert.Equal(new[] { "Address1", "Address2", "Size1", "Size2" }, oCommonSend.GridItems.Cast<GridItem>().Select(o => o.Label).OrderBy(s => s));

				PropertyDescriptorCollection oProperties = TypeDescriptor.GetProperties(oNode.Ctrl);
				// Unlike the sorted check above, this fixes the order of Timeout's parts as
				// LinkIn, MessageSend, MessageReply.
				Assert.Equal(new[] { "LinkIn", "MessageSend", "MessageReply" },
					oProperties["Timeout"].Converter.GetProperties(oNode.Ctrl.Timeout).Cast<PropertyDescriptor>().Select(o => o.Name));
				Assert.Equal("自ノード番号です[1～254, 0=モニタモード]。", oProperties["NodeNo"].Description);
				foreach (string strName in new[] { "CommonSend", "CommonChange", "Timeout", "LockBlock" })
				{
					PropertyDescriptor oProperty = oProperties[strName];
					string strText = oProperty.Converter.ConvertToInvariantString(oProperty.GetValue(oNode.Ctrl));
					// Text to value and back must give the same text, so the converter reads
					// everything it writes.
					Assert.Equal(strText, oProperty.Converter.ConvertFromInvariantString(strText).ToString());
					Assert.True(oProperty.Converter.GetPropertiesSupported());
				}
				// Setting the value through its descriptor with text from the converter mirrors an
				// edit typed into the grid.
				oProperties["CommonSend"].SetValue(oNode.Ctrl, oProperties["CommonSend"].Converter.ConvertFromInvariantString("0,8,0,16"));
				Assert.Equal("0,8,0,16", oNode.Ctrl.CommonSend.ToString());
				oProperties["Timeout"].SetValue(oNode.Ctrl, oProperties["Timeout"].Converter.ConvertFromInvariantString("0,100,200"));
				Assert.Equal(200u, oNode.Ctrl.Timeout.MessageReply);

				PropertyDescriptor oTags = oProperties["Common1Tags"];
				// The collection converter shows the item count followed by 件, and the count
				// changes from 0 to 1 after one tag is added.
				Assert.Equal("0件", oTags.Converter.ConvertToInvariantString(oNode.Ctrl.Common1Tags));
				oNode.Ctrl.Common1Tags.Add(new Common1Tag());
				Assert.Equal("1件", oTags.Converter.ConvertToInvariantString(oNode.Ctrl.Common1Tags));
				// The editors are checked by type name only.
				Assert.Equal("Tag1Editor", oTags.GetEditor(typeof(UITypeEditor)).GetType().Name);
				Assert.Equal("Tag2Editor", oProperties["Common2Tags"].GetEditor(typeof(UITypeEditor)).GetType().Name);
				Assert.Equal("0件", oProperties["Common2Tags"].Converter.ConvertToInvariantString(oNode.Ctrl.Common2Tags));
			}
		}
	}
}
