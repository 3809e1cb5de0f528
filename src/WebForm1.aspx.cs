/*
 * Counts button clicks per user session and reports text changes on a page. The constructor wires
 * Init and Load. The TextBox1 and Button1 properties attach their event handlers whenever a
 * control is assigned to them, so assigning a control is what hooks it up.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace vbStateNEvents
{
	public class WebForm1 : System.Web.UI.Page
	{
		public WebForm1() {
			Load += new System.EventHandler(Page_Load);
		   Init += new System.EventHandler(Page_Init);
		}
		[DebuggerStepThrough()]
		private void InitializeComponent() {
		
		}
		private void Page_Init(object sender, System.EventArgs e)
		{
			InitializeComponent();
		}


		private void Page_Load(object sender, System.EventArgs e)
		{
		// Put user code to initialize the page here
		}

		[AccessedThroughProperty("Button1")]
		private System.Web.UI.WebControls.Button _Button1;

		protected virtual System.Web.UI.WebControls.TextBox TextBox1 {
			get { return _TextBox1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				// Detaching from the old control before the new one is stored keeps a replaced
				// control from still raising events into this page; assigning null only detaches.
				if (_TextBox1 != null)
					_TextBox1.TextChanged -= TextBox1_TextChanged;
				_TextBox1 = value;
				if (_TextBox1 != null)
					_TextBox1.TextChanged += TextBox1_TextChanged;
			}
		}

		protected virtual System.Web.UI.WebControls.Button Button1 {
			get { return _Button1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (_Button1 != null)
					_Button1.Click -= Button1_Click;
				_Button1 = value;
				if (_Button1 != null)
					_Button1.Click += Button1_Click;
			}
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// The count is kept in session state, so it carries across postbacks for one user
			// only, and a session with no entry yet stores 1 on its first click.
			Session["Clicks"] = ObjectType.AddObj(Session["Clicks"], 1);
			Response.Write(ObjectType.StrCatObj("Number of clicks: ", Session["Clicks"]));
		}

		[AccessedThroughProperty("TextBox1")]
		private System.Web.UI.WebControls.TextBox _TextBox1;

		private void TextBox1_TextChanged(object sender, System.EventArgs e)
		{
			Response.Write("Text has changed!<br>");
		}
	}
}
