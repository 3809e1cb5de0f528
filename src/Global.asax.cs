/*
 * Keeps counts in application state that all requests share. Each application start raises
 * AppCount. Each new session raises SessCount and writes both counts into that session's first
 * response. Each ended session lowers SessCount.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Diagnostics;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
namespace vbStateNEvents
{
	public class Global : System.Web.HttpApplication
	{
		public Global() {
			InitializeComponent();
		}

		private global::System.ComponentModel.Container components;


		#region " Web Form Designer Generated Code "


		[DebuggerStepThrough()]
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
		}

		#endregion
		
		public void Application_Start(Object Sender,EventArgs E)
		{
			Application["AppCount"] = ObjectType.AddObj(Application["AppCount"], 1);
		}


		public void Session_Start(Object Sender,EventArgs E)
		{
			// The lock makes the read, add and store one step, so two sessions starting at once
			// cannot read the same count and lose an increment.
			Application.Lock();
			Application["SessCount"] = ObjectType.AddObj(Application["SessCount"], 1);
			Application.UnLock();
			Response.Write(ObjectType.StrCatObj(ObjectType.StrCatObj("Number of applications: ", Application["AppCount"]), "<br>"));
			Response.Write(ObjectType.StrCatObj(ObjectType.StrCatObj("Number of sessions: ", Application["SessCount"]), "<br>"));
		}

		public void Session_End(Object Sender,EventArgs E)
		{
			Application.Lock();
			Application["SessCount"] = ObjectType.SubObj(Application["SessCount"], 1);
			Application.UnLock();
		}
	}
}
