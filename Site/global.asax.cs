/*
 * Keeps a site-wide hit counter and a live user count in application state. The hit counter is
 * loaded from the RecruitVietnam database at startup, incremented for each new session, and
 * written back at shutdown. The user count rises and falls as sessions start and end.
 */
using System;

namespace ASP {
    using System.Runtime.CompilerServices;

    [ CompilerGlobalScopeAttribute() ]
    public class global_asax : System.Web.HttpApplication {
        private void Application_Start(Object sender, EventArgs e) {

            RecruitVietnam Repository = new RecruitVietnam();
            Repository.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;

            // Later handlers unbox this entry with an int cast, so it must hold a boxed int or
            // those casts throw.
            Application["SiteHitCounter"] = Repository.ReadHitCounterFromDatabase();
            // Unlike the hit counter, the user count is never saved, so it starts again from zero
            // on every start.
            Application["CurrentUsers"] = 0;
        }
        private void Application_End(Object sender, EventArgs e) { 
            RecruitVietnam Repository = new RecruitVietnam();
            Repository.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["RecruitVietnam"].ConnectionString;

            // This writes the loaded total plus every session counted since startup, e.g. 100
            // loaded plus 3 sessions stores 103.
            Repository.WriteHitCounterToDatabase(((int)Application["SiteHitCounter"]));           
        }
        private void Application_Error(Object sender, EventArgs e) { }
        private void Session_Start(Object sender, EventArgs e) {
            // The lock makes each read-then-write atomic. Without it, two sessions starting
            // together could both read 5 and both store 6.
            Application.Lock();
            Application["SiteHitCounter"] = (int)Application["SiteHitCounter"] + 1;
            Application["CurrentUsers"] = (int)Application["CurrentUsers"] + 1;
            Application.UnLock();
        
        }
        private void Session_End(Object sender, EventArgs e) {
            Application.Lock();
            Application["CurrentUsers"] = (int)Application["CurrentUsers"] - 1;
            Application.UnLock();

        }

        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global_asax() {
            if ((global_asax.__initialized == false)) {
                global_asax.__initialized = true;
            }
        }
        private static bool __initialized;
    }
}

namespace __ASP {
    using System;

    // FastObjectFactory for ASP.global_asax
    internal class FastObjectFactory_app_global_asax {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private FastObjectFactory_app_global_asax() {
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private static Object Create_ASP_global_asax() {
            return new ASP.global_asax();
        }
    }
}
