/*
 * Modal dialog that shows an address as seven text boxes (three address lines, city, state, postal
 * code, country) with OK and Cancel buttons. Construction builds the controls, then Localize
 * replaces the designer placeholder texts with resource strings and reads max-length validators
 * off the Address type by reflection. The Address constructor fills the boxes from an existing
 * address. The string properties read and write the boxes directly, so a caller reads them back
 * after the dialog closes with OK.
 */
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
	public class AddressEditorForm : IxdalinForm
	{
		/// <summary>
		/// Each label and text box pair below is matched to one Address property by the switch in
		/// Localize, which sets the label caption and the text box MaxLength.
		/// </summary>
		private System.Windows.Forms.Label m_Address1Label;
		private System.Windows.Forms.Label m_Address2Label;
		private System.Windows.Forms.Label m_Address3Label;
		private System.Windows.Forms.TextBox m_Address1TextBox;
		private System.Windows.Forms.TextBox m_Address2TextBox;
		private System.Windows.Forms.TextBox m_Address3TextBox;
		private System.Windows.Forms.Button m_OkButton;
		private System.Windows.Forms.Button m_CancelButton;
		private System.Windows.Forms.Label m_CityLabel;
		private System.Windows.Forms.Label m_StateLabel;
		private System.Windows.Forms.Label m_ZipLabel;
		private System.Windows.Forms.Label m_CountryLabel;
		private System.Windows.Forms.TextBox m_CityTextBox;
		private System.Windows.Forms.TextBox m_StateTextBox;
		private System.Windows.Forms.TextBox m_ZipTextBox;
		private System.Windows.Forms.TextBox m_CountryTextBox;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public AddressEditorForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// Must run after InitializeComponent, since it writes to the controls created there;
			// the bracketed designer captions are only placeholders until this call.
			Localize();
		}

        public AddressEditorForm( Address address )
            : this()
        {
            // A null address leaves every box empty. The form never writes into the Address
            // object; results come only through the properties below.
            if ( address != null )
            {
                this.Address1 = address.FirstAddressLine;
                this.Address2 = address.SecondAddressLine;
                this.Address3 = address.ThirdAddressLine;
                this.City = address.City;
                this.State = address.State;
                this.PostalCode = address.PostalCode;
                this.Country = address.Country;
            }
        }

		private void Localize()
		{
			this.Text = GlobalizedResourceManager.GetString("AddressEditorFormTitle");
			m_OkButton.Text = GlobalizedResourceManager.GetString("OkButtonText");
			m_CancelButton.Text = GlobalizedResourceManager.GetString("CancelButtonText");

			// Localize and set the max length of the property labels and property texts
			PropertyInfo[] propertyInfos = typeof(Address).GetProperties();

			foreach (PropertyInfo propertyInfo in propertyInfos)
			{
				// Stays int.MaxValue, meaning effectively no limit, unless the property carries a
				// string max-length validator.
				int maxLength = int.MaxValue;
				// The caption is the resource string under a key built from the property name,
				// plus a colon; for FirstAddressLine the key is
				// "Address.FirstAddressLine.DisplayName" and the caption is that string followed
				// by ":".
				string precedeText = string.Format("{0}:", GlobalizedResourceManager.GetString(string.Format("Address.{0}.DisplayName",propertyInfo.Name)));			

				// Only attributes declared directly on the property are read (inherit is false),
				// and only the first one found is examined; validators of any other kind leave the
				// length unlimited.
				object[] attributes = propertyInfo.GetCustomAttributes(
					typeof(PropertyValidatorAttribute), 
					false);

				if (attributes != null && attributes.Length > 0)
				{
					PropertyValidatorAttribute propertyValidatorAttribute = 
						attributes.GetValue(0) as PropertyValidatorAttribute;

					if (propertyValidatorAttribute != null)
					{
						if (propertyValidatorAttribute.Validator is PropertyValidatorStringMaxLength)           
						{
							maxLength = (propertyValidatorAttribute.Validator as PropertyValidatorStringMaxLength).MaxLength;
						}
					}
				}

				// Address properties not named here are still looked up but change nothing on the
				// form.
				switch (propertyInfo.Name)
				{
					case "FirstAddressLine":
						m_Address1TextBox.MaxLength = maxLength;
						m_Address1Label.Text = precedeText;
						break;
						
					case "SecondAddressLine":
						m_Address2TextBox.MaxLength = maxLength;
						m_Address2Label.Text = precedeText;
						break;

					case "ThirdAddressLine":
						m_Address3TextBox.MaxLength = maxLength;
						m_Address3Label.Text = precedeText;
						break;

					case "City":
						m_CityTextBox.MaxLength = maxLength;
						m_CityLabel.Text = precedeText;
						break;

					case "State":
						m_StateTextBox.MaxLength = maxLength;
						m_StateLabel.Text = precedeText;
						break;

					case "PostalCode":
						m_ZipTextBox.MaxLength = maxLength;
						m_ZipLabel.Text = precedeText;
						break;
						
					case "Country":
						m_CountryTextBox.MaxLength = maxLength;
						m_CountryLabel.Text = precedeText;
						break;
				}
			}
		}

		/// <summary>
		/// Each of these properties passes straight through to its text box, so reading one before
		/// the dialog closes returns whatever the user has typed so far.
		/// </summary>
		public string Address1
		{
			get
			{
				return m_Address1TextBox.Text;
			}
			set
			{
				m_Address1TextBox.Text = value;
			}
		}

		public string Address2
		{
			get
			{
				return m_Address2TextBox.Text;
			}
			set
			{
				m_Address2TextBox.Text = value;
			}
		}

		public string Address3
		{
			get
			{
				return m_Address3TextBox.Text;
			}
			set
			{
				m_Address3TextBox.Text = value;
			}
		}

		public string City
		{
			get
			{
				return m_CityTextBox.Text;
			}
			set
			{
				m_CityTextBox.Text = value;
			}
		}

		public string State
		{
			get
			{
				return m_StateTextBox.Text;
			}
			set
			{
				m_StateTextBox.Text = value;
			}
		}

		public string PostalCode
		{
			get
			{
				return m_ZipTextBox.Text;
			}
			set
			{
				m_ZipTextBox.Text = value;
			}
		}

		public string Country
		{
			get
			{
				return m_CountryTextBox.Text;
			}
			set
			{
				m_CountryTextBox.Text = value;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child controls are disposed by the base Form through its Controls collection; only
			// the designer components container is handled here.
			if( disposing )
			{
				if ( components != null ) 
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_Address1Label = new System.Windows.Forms.Label();
            this.m_Address2Label = new System.Windows.Forms.Label();
            this.m_Address3Label = new System.Windows.Forms.Label();
            this.m_Address1TextBox = new System.Windows.Forms.TextBox();
            this.m_Address2TextBox = new System.Windows.Forms.TextBox();
            this.m_Address3TextBox = new System.Windows.Forms.TextBox();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_CityLabel = new System.Windows.Forms.Label();
            this.m_StateLabel = new System.Windows.Forms.Label();
            this.m_ZipLabel = new System.Windows.Forms.Label();
            this.m_CountryLabel = new System.Windows.Forms.Label();
            this.m_CityTextBox = new System.Windows.Forms.TextBox();
            this.m_StateTextBox = new System.Windows.Forms.TextBox();
            this.m_ZipTextBox = new System.Windows.Forms.TextBox();
            this.m_CountryTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // m_Address1Label
            //
            this.m_Address1Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Address1Label.Location = new System.Drawing.Point(17, 15);
            this.m_Address1Label.Name = "m_Address1Label";
            this.m_Address1Label.Size = new System.Drawing.Size(145, 13);
            this.m_Address1Label.TabIndex = 0;
            this.m_Address1Label.Text = "[Address 1:]";
            this.m_Address1Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // m_Address2Label
            //
            this.m_Address2Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Address2Label.Location = new System.Drawing.Point(14, 40);
            this.m_Address2Label.Name = "m_Address2Label";
            this.m_Address2Label.Size = new System.Drawing.Size(148, 13);
            this.m_Address2Label.TabIndex = 2;
            this.m_Address2Label.Text = "[Address 2:]";
            this.m_Address2Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // m_Address3Label
            //
            this.m_Address3Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Address3Label.Location = new System.Drawing.Point(14, 66);
            this.m_Address3Label.Name = "m_Address3Label";
            this.m_Address3Label.Size = new System.Drawing.Size(148, 13);
            this.m_Address3Label.TabIndex = 4;
            this.m_Address3Label.Text = "[Address 3:]";
            this.m_Address3Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // m_Address1TextBox
            //
            this.m_Address1TextBox.Location = new System.Drawing.Point(169, 12);
            this.m_Address1TextBox.Name = "m_Address1TextBox";
            this.m_Address1TextBox.Size = new System.Drawing.Size(405, 20);
            this.m_Address1TextBox.TabIndex = 1;
            //
            // m_Address2TextBox
            //
            this.m_Address2TextBox.Location = new System.Drawing.Point(169, 37);
            this.m_Address2TextBox.Name = "m_Address2TextBox";
            this.m_Address2TextBox.Size = new System.Drawing.Size(405, 20);
            this.m_Address2TextBox.TabIndex = 3;
            //
            // m_Address3TextBox
            //
            this.m_Address3TextBox.Location = new System.Drawing.Point(169, 63);
            this.m_Address3TextBox.Name = "m_Address3TextBox";
            this.m_Address3TextBox.Size = new System.Drawing.Size(405, 20);
            this.m_Address3TextBox.TabIndex = 5;
            //
            // m_OkButton
            //
            this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OkButton.Location = new System.Drawing.Point(418, 219);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(75, 23);
            this.m_OkButton.TabIndex = 14;
            this.m_OkButton.Text = "&OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            //
            // m_CancelButton
            //
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(499, 219);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 15;
            this.m_CancelButton.Text = "&Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            //
            // m_CityLabel
            //
            this.m_CityLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_CityLabel.Location = new System.Drawing.Point(14, 93);
            this.m_CityLabel.Name = "m_CityLabel";
            this.m_CityLabel.Size = new System.Drawing.Size(148, 13);
            this.m_CityLabel.TabIndex = 6;
            this.m_CityLabel.Text = "[City:]";
            this.m_CityLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // m_StateLabel
            //
            this.m_StateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_StateLabel.Location = new System.Drawing.Point(13, 122);
            this.m_StateLabel.Name = "m_StateLabel";
            this.m_StateLabel.Size = new System.Drawing.Size(149, 13);
            this.m_StateLabel.TabIndex = 8;
            this.m_StateLabel.Text = "[State:]";
            this.m_StateLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // m_ZipLabel
            //
            this.m_ZipLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ZipLabel.Location = new System.Drawing.Point(14, 151);
            this.m_ZipLabel.Name = "m_ZipLabel";
            this.m_ZipLabel.Size = new System.Drawing.Size(148, 13);
            this.m_ZipLabel.TabIndex = 10;
            this.m_ZipLabel.Text = "[Postal Code:]";
            this.m_ZipLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // m_CountryLabel
            //
            this.m_CountryLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_CountryLabel.Location = new System.Drawing.Point(14, 180);
            this.m_CountryLabel.Name = "m_CountryLabel";
            this.m_CountryLabel.Size = new System.Drawing.Size(148, 13);
            this.m_CountryLabel.TabIndex = 12;
            this.m_CountryLabel.Text = "[Country:]";
            this.m_CountryLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // m_CityTextBox
            //
            this.m_CityTextBox.Location = new System.Drawing.Point(169, 90);
            this.m_CityTextBox.Name = "m_CityTextBox";
            this.m_CityTextBox.Size = new System.Drawing.Size(405, 20);
            this.m_CityTextBox.TabIndex = 7;
            //
            // m_StateTextBox
            //
            this.m_StateTextBox.Location = new System.Drawing.Point(169, 119);
            this.m_StateTextBox.Name = "m_StateTextBox";
            this.m_StateTextBox.Size = new System.Drawing.Size(405, 20);
            this.m_StateTextBox.TabIndex = 9;
            //
            // m_ZipTextBox
            //
            this.m_ZipTextBox.Location = new System.Drawing.Point(169, 148);
            this.m_ZipTextBox.Name = "m_ZipTextBox";
            this.m_ZipTextBox.Size = new System.Drawing.Size(405, 20);
            this.m_ZipTextBox.TabIndex = 11;
            //
            // m_CountryTextBox
            //
            this.m_CountryTextBox.Location = new System.Drawing.Point(169, 177);
            this.m_CountryTextBox.Name = "m_CountryTextBox";
            this.m_CountryTextBox.Size = new System.Drawing.Size(405, 20);
            this.m_CountryTextBox.TabIndex = 13;
            //
            // AddressEditorForm
            //
            this.AcceptButton = this.m_OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(586, 256);
            this.Controls.Add(this.m_CountryTextBox);
            this.Controls.Add(this.m_ZipTextBox);
            this.Controls.Add(this.m_StateTextBox);
            this.Controls.Add(this.m_CityTextBox);
            this.Controls.Add(this.m_CountryLabel);
            this.Controls.Add(this.m_ZipLabel);
            this.Controls.Add(this.m_StateLabel);
            this.Controls.Add(this.m_CityLabel);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_Address3TextBox);
            this.Controls.Add(this.m_Address2TextBox);
            this.Controls.Add(this.m_Address1TextBox);
            this.Controls.Add(this.m_Address3Label);
            this.Controls.Add(this.m_Address2Label);
            this.Controls.Add(this.m_Address1Label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddressEditorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Address Editor";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
	}
}
