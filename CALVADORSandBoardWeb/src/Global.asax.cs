/*
 * Wires up the ASP.NET application and session lifecycle events. Every handler is empty, so
 * startup, requests, authentication, sessions and shutdown all run with the default pipeline
 * behaviour and no extra setup.
 */
using System;
using System.Web;
using System.Web.Routing;
using System.Web.Security;
using System.Web.SessionState;
using CALVADOR.SandBoard.Web.BLL;


namespace CALVADOR.SandBoard.Web
{
    public class Global : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
        }

        protected void Session_Start(object sender, EventArgs e)
        {

        }

        protected void Application_BeginRequest(Object sender, EventArgs e)
        {
        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Unhandled request exceptions reach this handler, but nothing is logged or cleared, so
        /// the default error response is sent.
        /// </summary>
        protected void Application_Error(object sender, EventArgs e)
        {
        }

        protected void Session_End(object sender, EventArgs e)
        {
        }

        protected void Application_End(object sender, EventArgs e)
        {
        }
    }
}
