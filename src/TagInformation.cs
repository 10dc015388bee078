/*
 * Collection editors for the Common1Tags and Common2Tags collections: each opens its form centered
 * on the parent, titled with its area number, and turns on the property grid's help pane.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Reflection;

namespace DALMEZA.FLnetCtrl
{
	internal class CustomCollectionEditor : CollectionEditor
	{
		private byte m_nArea;

		public CustomCollectionEditor(byte nArea, Type type)
			: base(type)
		{
			m_nArea = nArea;
		}
		protected override CollectionForm CreateCollectionForm()
		{
			CollectionForm frmColForm = base.CreateCollectionForm();
			frmColForm.StartPosition = FormStartPosition.CenterParent;
			frmColForm.Text = "Common" + m_nArea + "Tagsエディタ";

			// The grid is reached by reflection through the form's non-public instance field
			// "propertyBrowser"; if that field or its value is null, the form is returned without
			// the help pane change.
			FieldInfo fiBrowser = frmColForm.GetType().GetField("propertyBrowser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			if (fiBrowser != null)
			{
				PropertyGrid PropertyGrid = (PropertyGrid)fiBrowser.GetValue(frmColForm);
				if (PropertyGrid != null) 
				{
					PropertyGrid.HelpVisible = true;
				}
			}
			return frmColForm;
		}
	}
	/// <summary>
	/// Common1TagsのCollectionEditor
	/// </summary>
    [Serializable()]
	internal class Tag1Editor : CustomCollectionEditor
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Tag1Editor() : base(1, typeof(Common1Tags))
		{
		}
	}
	/// <summary>
	/// Common2TagsのCollectionEditor
	/// </summary>
    [Serializable()]
	internal class Tag2Editor : CustomCollectionEditor
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Tag2Editor() : base(2, typeof(Common2Tags))
		{
		}
	}
}
