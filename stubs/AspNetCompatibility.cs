// Stand-in for IIS's ASP.NET compatibility mode for WCF, which Mono's WCF lacks: without it
// HttpContext.Current is null inside an operation and .svc requests have no session.
// AspNetCompatibilityModule gives .svc requests a session; AspNetCompatibilityBehavior sets
// HttpContext.Current for the operation from the request that carries it.
// Mono's WCF host also stops on a SOAPAction header that holds some Chinese characters (it copies
// headers by their low byte), so the start script's nginx leaves that header out, and the behaviour
// takes the action of the operation that the body's element names.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Web;
using System.Web.SessionState;
using System.Xml;

namespace Stubs
{
    public class AspNetCompatibilityModule : IHttpModule
    {
        class SessionHandler : IHttpHandler, IRequiresSessionState
        {
            public IHttpHandler Inner;
            public bool IsReusable { get { return Inner.IsReusable; } }
            public void ProcessRequest(HttpContext context) { Inner.ProcessRequest(context); }
        }

        public void Init(HttpApplication app)
        {
            app.PostMapRequestHandler += (sender, e) =>
            {
                HttpContext context = ((HttpApplication)sender).Context;
                IHttpHandler handler = context.Handler;
                if (handler != null && !(handler is IRequiresSessionState) && handler.GetType().Namespace != null && handler.GetType().Namespace.StartsWith("System.ServiceModel"))
                {
                    context.Handler = new SessionHandler { Inner = handler };
                }
            };
        }

        public void Dispose()
        {
        }
    }

    public class AspNetCompatibilityBehavior : BehaviorExtensionElement, IServiceBehavior, IDispatchMessageInspector
    {
        readonly Dictionary<string, string> actions = new Dictionary<string, string>();

        public override Type BehaviorType { get { return typeof(AspNetCompatibilityBehavior); } }

        protected override object CreateBehavior() { return new AspNetCompatibilityBehavior(); }

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcherBase cdb in serviceHostBase.ChannelDispatchers)
            {
                foreach (EndpointDispatcher ed in ((ChannelDispatcher)cdb).Endpoints)
                {
                    ed.DispatchRuntime.MessageInspectors.Add(this);
                    foreach (DispatchOperation op in ed.DispatchRuntime.Operations) actions[op.Action] = op.Name;
                    ed.ContractFilter = new MatchAllMessageFilter();
                }
            }
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        static object Property(object o, string name)
        {
            PropertyInfo p = o == null ? null : o.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return p == null ? null : p.GetValue(o, null);
        }

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            HttpContext context = Property(Property(OperationContext.Current.RequestContext, "Context"), "Source") as HttpContext;
            if (context != null) HttpContext.Current = context;
            if (request.Headers.Action == null || !actions.ContainsKey(request.Headers.Action))
            {
                MessageBuffer buffer = request.CreateBufferedCopy(int.MaxValue);
                request = buffer.CreateMessage();
                using (XmlDictionaryReader body = buffer.CreateMessage().GetReaderAtBodyContents())
                {
                    body.MoveToContent();
                    foreach (KeyValuePair<string, string> a in actions)
                    {
                        if (a.Value == body.LocalName) request.Headers.Action = a.Key;
                    }
                }
            }
            return null;
        }

        public void BeforeSendReply(ref Message reply, object correlationState)
        {
        }
    }
}
