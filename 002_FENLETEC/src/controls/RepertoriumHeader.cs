/*
 * Builds the header cell for one RepertoriumColumn. A leaf column gets a text label filling the
 * cell and a number label docked at the bottom. Any other column gets a text label at the top and
 * a panel below it holding the panel that each child column's GetPanel returns. The Resize handler
 * reapplies these bounds from the column's Width and Height, so the column.Height band keeps its
 * size and the rest takes what remains.
 */
#region Using Directives
using System;
using System.Drawing;
using System.Windows.Forms;
using FENLETEC.Classes;
#endregion

namespace FENLETEC.Controls
{
	public class RepertoriumHeader : Panel 
	{
		private Label TextLabel;
		private Label NumberLabel;
		private Panel ColumnsPanel;
		private RepertoriumColumn column;
		
		public RepertoriumHeader(RepertoriumColumn column)
		{
			this.column = column;

			// Subscribed before any sizing, so the Size assignments below already run the handler.
			this.Resize += new EventHandler(RepertoriumHeader_Resize);

			SuspendLayout();
			if (column.Type == RepertoriumColumnType.leaf)
			{
				//--------------- Tworzenie --------------------
				TextLabel = new Label();
				NumberLabel = new Label();
				this.Size = new Size(column.Width, Height);
				Controls.Add(TextLabel);
				Controls.Add(NumberLabel);
				//--------------- Wysokosc i szerokosc --------------------				
				TextLabel.BackColor = Color.White;
				TextLabel.BorderStyle = BorderStyle.FixedSingle;
				TextLabel.TextAlign = ContentAlignment.MiddleCenter;
				TextLabel.Text = column.Text;
				TextLabel.Location = new Point(0,0);
				// Height is still the panel's default here; with a default height of 100 and
				// column.Height 20, the text label gets 80 and the number label sits at y=80.
				TextLabel.Size = new Size(column.Width, Height - column.Height);
				TextLabel.Dock = DockStyle.Fill;
				//-------------- -------------------------
				NumberLabel.BackColor = Color.White;
				NumberLabel.BorderStyle = BorderStyle.FixedSingle;
				NumberLabel.TextAlign = ContentAlignment.MiddleCenter;
				NumberLabel.Text = column.Number.ToString();
				NumberLabel.Location = new Point(0, Height - column.Height);
				NumberLabel.Size = new Size(column.Width, column.Height);
				NumberLabel.Dock  = DockStyle.Bottom;
			}
			else
			{
				//--------------- Tworzenie --------------------
				TextLabel = new Label();
				// Created before Size is set, for the same reason as the leaf labels: the Resize
				// handler uses it.
				ColumnsPanel = new Panel();
				this.Size = new Size(column.Width, Height);
				Controls.Add(TextLabel);
				Controls.Add(ColumnsPanel);
				//--------------- Wysokosc i szerokosc --------------------					
				TextLabel.BackColor = Color.White;
				TextLabel.BorderStyle = BorderStyle.FixedSingle;
				TextLabel.TextAlign = ContentAlignment.MiddleCenter;
				TextLabel.Text = column.Text;
				TextLabel.Location = new Point(0,0);
				TextLabel.Size = new Size(column.Width, column.Height);
				//-------------- -------------------------
				ColumnsPanel.Location = new Point(0, column.Height);
				ColumnsPanel.Size = new Size(column.Width, Height - column.Height);
				//-------------- -------------------------
				int currentPos = 0;
				ColumnsPanel.SuspendLayout();
				Panel panel;
				foreach(RepertoriumColumn currentColumn in column.Columns)
				{
					panel = currentColumn.GetPanel();
					panel.SuspendLayout();
					ColumnsPanel.Controls.Add(panel);
					panel.Location = new Point(currentPos, 0);
					// Each child keeps its own width and takes the full height of the child area.
					panel.Size = new Size(panel.Width, ColumnsPanel.Height);
					panel.Dock = DockStyle.Right;
					panel.ResumeLayout();
					currentPos += panel.Width;
				}
				ColumnsPanel.ResumeLayout();
			}
			ResumeLayout();
		}

		private void RepertoriumHeader_Resize(object sender, EventArgs e)
		{
			SuspendLayout();
			// Widths come from column, not from the new panel size, so only heights follow a
			// resize; for example, a leaf with height 150 and column.Height 20 gets a 130-high
			// text label and a number label at y=130.
			if (column.Type == RepertoriumColumnType.leaf)
			{
				TextLabel.Location = new Point(0,0);
				TextLabel.Size = new Size(column.Width, Height - column.Height);
				
				NumberLabel.Location = new Point(0, Height - column.Height);
				NumberLabel.Size = new Size(column.Width, column.Height);
			}
			else
			{
				TextLabel.Location = new Point(0,0);
				TextLabel.Size = new Size(column.Width, column.Height);

				ColumnsPanel.Location = new Point(0, column.Height);
				ColumnsPanel.Size = new Size(column.Width, Height - column.Height);
			}
			ResumeLayout();
		}	
	}
}
