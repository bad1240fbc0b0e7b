/*
 * A WinForms user control lists find results in a docked list box and tells subscribers which one
 * the user picked. Clear, LoadResults and AddResult may be called from any thread: each re-invokes
 * itself on the UI thread before touching the list. Double-clicking a selected item raises
 * ResultSelected with that item. F1 on the list opens a help topic and reports any failure in a
 * message box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Win.UI
{

	public class FindResultsView : IxdalinUserControl
	{

		/// <summary>
		/// Subscribers receive the chosen FindResult itself as the second argument rather than an
		/// EventArgs.
		/// </summary>
		public delegate void ResultSelectedHandler(object sender, FindResult e);     // define custom event-listener (Delegate type)
		public event ResultSelectedHandler ResultSelected;

		/// <summary>
		/// Lets AddResult re-invoke itself through Control.Invoke with its argument.
		/// </summary>
		public delegate void AddResultHandler(FindResult result);

		/// <summary>
		/// Lets LoadResults re-invoke itself through Control.Invoke with its argument.
		/// </summary>
		public delegate void LoadResultsHandler(List<FindResult> results);


		private static readonly log4net.ILog m_Logger = log4net.LogManager.GetLogger
				  (MethodBase.GetCurrentMethod().DeclaringType);





		private System.Windows.Forms.ListBox m_ResultsListBox;
		private System.Windows.Forms.Panel m_ResultsPanel;
		private System.ComponentModel.Container components;

		public FindResultsView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}



		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_ResultsPanel = new System.Windows.Forms.Panel();
			this.m_ResultsListBox = new System.Windows.Forms.ListBox();
			this.m_ResultsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_ResultsPanel
			// 
			this.m_ResultsPanel.Controls.Add(this.m_ResultsListBox);
			this.m_ResultsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ResultsPanel.Location = new System.Drawing.Point(0, 0);
			this.m_ResultsPanel.Name = "m_ResultsPanel";
			this.m_ResultsPanel.Size = new System.Drawing.Size(672, 190);
			this.m_ResultsPanel.TabIndex = 0;
			// 
			// m_ResultsListBox
			// 
			this.m_ResultsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ResultsListBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_ResultsListBox.HorizontalScrollbar = true;
			this.m_ResultsListBox.Location = new System.Drawing.Point(0, 0);
			this.m_ResultsListBox.Name = "m_ResultsListBox";
			this.m_ResultsListBox.Size = new System.Drawing.Size(672, 186);
			this.m_ResultsListBox.TabIndex = 0;
			this.m_ResultsListBox.DoubleClick += new System.EventHandler(this.OnResultsListBoxDoubleClick);
			this.m_ResultsListBox.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnResultsListBoxHelpRequested);
			// 
			// FindResultsView
			// 
			this.Controls.Add(this.m_ResultsPanel);
			this.Name = "FindResultsView";
			this.Size = new System.Drawing.Size(672, 190);
			this.m_ResultsPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion



		public void Clear()
		{

			// Invoke blocks until the UI thread runs Clear again, where InvokeRequired is false,
			// so the list is changed only on its owning thread.
			if (base.InvokeRequired)
			{
				base.Invoke(new MethodInvoker(Clear));
				return;
			}

			m_ResultsListBox.Items.Clear();
		}

		public void LoadResults(List<FindResult> results)
		{
			if (base.InvokeRequired)
			{
				base.Invoke(new LoadResultsHandler(LoadResults), new object[] { results });
				return;
			}
			// Loading replaces the existing contents rather than appending; results must not be
			// null, or ToArray throws.
			Clear();

			m_ResultsListBox.Items.AddRange(results.ToArray());
		}

		public void AddResult(FindResult result)
		{
			if (base.InvokeRequired)
			{
				base.Invoke(new AddResultHandler(AddResult), new object[] { result });
				return;
			}

			m_ResultsListBox.Items.Add(result);
		}

		private void OnResultsListBoxDoubleClick(object sender, EventArgs e)
		{
			// Nothing is raised when there are no subscribers or the double-click leaves no item
			// selected.
			if (ResultSelected != null && m_ResultsListBox.SelectedItem != null)
			{
				ResultSelected(this, m_ResultsListBox.SelectedItem as FindResult);
			}
		}

		private void OnResultsListBoxHelpRequested(object sender, HelpEventArgs hlpevent)
		{
			try
			{
				HelpHelper.ShowHelp(this, "ResultsListView");
			}
			catch (FileNotFoundException fnfe)
			{
				// This catch must precede the general one so a missing help file gets its own
				// message naming the file.
				this.ShowMessageBox(String.Format(Program.ResourceManager.GetString("HelpFileNotFound FILE_LOCATION"),
												   fnfe.FileName),
												Program.ResourceManager.GetString("FileNotFoundCaption"),
												MessageBoxButtons.OK,
												MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				// Any other failure is logged, then shown with the exception's message.
				if (m_Logger.IsErrorEnabled)
				{
					m_Logger.Error("Error diplaying help", ex);
				}
				this.ShowMessageBox(String.Format(Program.ResourceManager.GetString("ShowHelpError MESSAGE"),
										  ex.Message),
										  Program.ResourceManager.GetString("Error"),
										  MessageBoxButtons.OK,
										  MessageBoxIcon.Error,
										  MessageBoxDefaultButton.Button1);
			}
		}

	}
}
