/*
 * Runs a one-shot console update. Setup registers the event log source, reads the connection
 * string and installs a global data layer. Main then opens a unit of work on that layer, sets the
 * admin user as the current user and hands the session and log to the accounting-system updater.
 * Any exception along the way is written to the event log as an error.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;
using SalesMax.Module.BusinessObjects;
using SalesMax.Module.BusinessObjects.Common;

namespace SalesMax_Updater
{
    class Program
    {
       
        private static readonly string eventLogSourceName = "SalesMaxNow Updater";
        private static EventLog eventLog;

        private static EventLog CreateEventLog(string sourceName)
        {
            EventLog e = new EventLog();
            e.Source = sourceName;
            return e;
        }
        public static UnitOfWork GetSession()
        {
            return new UnitOfWork(XpoDefault.DataLayer);
        }
        public static string ConnectionString;

        public static void Setup()
        {
            eventLog = CreateEventLog(eventLogSourceName);
            

            // create event source
            if (!EventLog.SourceExists(eventLogSourceName))
                EventLog.CreateEventSource(eventLogSourceName, eventLogSourceName);

            // A value assigned before Setup runs takes precedence over the config file entry.
            if (string.IsNullOrEmpty(ConnectionString))
                ConnectionString = ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString;

            XPDictionary dictionary = new ReflectionDictionary();
            dictionary.GetDataStoreSchema(typeof(IntegrationDefination).Assembly);

            // With AutoCreateOption.None, the schema must already exist in the database, and
            // nothing is created.
            IDataStore dataStore = XpoDefault.GetConnectionProvider(ConnectionString, AutoCreateOption.None);
            IDataLayer dataLayer = new SimpleDataLayer(dictionary, dataStore);
            XpoDefault.DataLayer = dataLayer;
            XpoDefault.Session = null;
        }

        static void Main(string[] args)
        {
            try
            {
                Setup();
                // Setup must run first, since the session is built on the data layer it installs.
                UnitOfWork uow = GetSession();
                User adminUser = uow.FindObject<User>(CriteriaOperator.Parse("UserName == 'Admin@EXAMPLECO'"));
                Consts.CurrentUser = adminUser;
                AccountingSystemUpdater.AutoUpdateFromAccountingSystem(uow,eventLog);
            }
            catch (Exception ex)
            {

                // The entry holds the current timestamp followed by the full exception text.
                eventLog.WriteEntry(DateTime.Now.ToString() + " tarihinde hata oluştu. Hata : " + ex.ToString(), EventLogEntryType.Error);
            }
          
        }
    }
}
