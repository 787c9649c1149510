/*
 * Keeps the two password category combo boxes in step with the category store, opens a help window
 * chosen by a feature number, makes Enter in each search box act like its find button, and
 * releases the designer components. A refresh calls the populate method, which clears both lists
 * before refilling them, so the saved text is what lets the user's choice survive.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Security.Cryptography;

namespace AlviLio
{
	public partial class frmCuteAssist: System.Windows.Forms.Form
	{
		#region Password categories, hints and search keys
		
		/// <summary>
		/// Rebuilds the category lists and drops down the entry combo; if the earlier name still
		/// exists it is selected again. Errors are reported through the message handler, not
		/// rethrown.
		/// </summary>
		public void RefreshPwdCategoriesCallbackFn()
		{
			try
			{
				string sSelecCategory="";
				//Save this one since populating the category combo box will change the selected item in the combo box
				if(this.cmbPwdCategories.Text!="")
				{
					sSelecCategory=this.cmbPwdCategories.Text;
				}
				PopulatePwdCategoriesList();
				// The combo opens only when there is something to show, so an empty store leaves
				// it closed.
				if(this.cmbPwdCategories.Items.Count>0)
				{
					this.cmbPwdCategories.DroppedDown=true;
					if(cmbPwdCategories.Items.Contains(sSelecCategory))
					{
						// If two categories share a name, IndexOf picks the first match.
						this.cmbPwdCategories.SelectedIndex=this.cmbPwdCategories.Items.IndexOf(sSelecCategory);
						this.cmbPwdCategories.Text=sSelecCategory;
					}
				}
			}
			catch(Exception er)
			{
				m_oMsgHdlr.ShowException("1366: Refreshing category list failed. Reason:- ",er);
			}
		}//RefreshPwdCategoriesCallbackFn()
		
		/// <summary>
		/// Both combo boxes get the same names, in the order the store returns them. Each element
		/// is cast to stCategory, so any other element type throws, is reported, and leaves the
		/// lists partly filled.
		/// </summary>
		private void PopulatePwdCategoriesList()
		{
			try
			{
				ArrayList arrlstCategories=m_oPwdCategories.GetCategoriesList();
				this.cmbPwdCategories.Items.Clear();
				this.cmbFilterPwdCategories.Items.Clear();
				stCategory oCategory=new stCategory();
				for(int i=0;i<arrlstCategories.Count;i++)
				{
					oCategory=(stCategory)arrlstCategories[i];
					this.cmbPwdCategories.Items.Add(oCategory.m_sCategoryName);
					this.cmbFilterPwdCategories.Items.Add(oCategory.m_sCategoryName);
				}
			}
			catch(Exception er)
			{
				m_oMsgHdlr.ShowException("1367: Populating category list failed. Reason:- ",er);
			}
		}//PopulatePwdCategoriesList()
		
		private void cmbFilterPwdCategories_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Picking a filter category also switches the search mode to category.
			this.rdoPwdCategory.Checked=true;
		}//cmbFilterPwdCategories_SelectedIndexChanged(object sender, System.EventArgs e)
		
		private void btnTasksHint_Click(object sender, System.EventArgs e)
		{
			ShowHints(1);
		}//btnTasksHint_Click(object sender, System.EventArgs e)
		
		/// <summary>
		/// The number picks the feature text: 1 tasks, 2 notes, 3 passwords, 4 to-do, 5 picture
		/// viewer, as the handlers below pass it. Each call builds a new window from the data
		/// directory.
		/// </summary>
		private void ShowHints(int nFeature)
		{
			frmHints oFrmHints=new frmHints(m_sDataDir);
			oFrmHints.DisplayText(nFeature);
		}//ShowHints()
		
		private void btnNotesHint_Click(object sender, System.EventArgs e)
		{
			ShowHints(2);
		}//btnNotesHint_Click(object sender, System.EventArgs e)
		
		private void btnPasswordHints_Click(object sender, System.EventArgs e)
		{
			ShowHints(3);
		}//btnPasswordHints_Click(object sender, System.EventArgs e)
		
		private void tsTodoHints_Click(object sender, System.EventArgs e)
		{
			ShowHints(4);
		}//tsTodoHints_Click(object sender, System.EventArgs e)
		
		
		private void btnPictureViewerHints_Click(object sender, System.EventArgs e)
		{
			ShowHints(5);
		}//btnPictureViewerHints_Click(object sender, System.EventArgs e)
		
		private void txtFndTaskByDescr_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The key event args are passed on as the click's EventArgs, with the text box as
			// sender.
			if(e.KeyCode==Keys.Enter)
			{
				this.btnFindTask_Click(sender,e);
			}
		}//txtFndTaskByDescr_KeyDown()
		
		
		private void txtSearchNotes_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)
			{
				this.btnFindNotes_Click(sender,e);
			}
		}//txtSearchNotes_KeyDown()
		
		private void txtFindByText_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)
			{
				btnFindPwd_Click(sender,e);
			}
		}//txtFindByText_KeyDown()
		
		private void txtSearchImages_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)
			{
				this.btnSearchFiles_Click(sender,e);
			}
		}//txtSearchImages_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		
		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit dispose, not on the finalizer path.
			if(disposing)
			{
				if(components!=null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
