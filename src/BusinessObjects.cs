/*
 * Copies balances from an accounting schema into customer rows and logs how many rows changed.
 * AutoUpdateFromAccountingSystem runs one raw UPDATE through the unit of work and logs the count,
 * prefixed with the user held in the shared static Consts.CurrentUser.
 */
using System.Diagnostics;
using DevExpress.Xpo;
using SalesMax.Module.BusinessObjects.Common;

namespace SalesMax.Module.BusinessObjects
{
    public class User : XPObject
    {
        public User(Session session) : base(session) { }

        public string UserName { get; set; }
    }

    public class IntegrationDefination : XPObject
    {
        public IntegrationDefination(Session session) : base(session) { }
    }

    public static class AccountingSystemUpdater
    {
        public static void AutoUpdateFromAccountingSystem(UnitOfWork uow, EventLog eventLog)
        {
            // Customers whose Code matches no accounts row keep their balance and are not counted.
            int count = uow.ExecuteNonQuery("UPDATE \"Customer\" c SET \"Balance\" = a.balance FROM accounting.accounts a WHERE a.code = c.\"Code\"");
            // With no current user, the null name concatenates as empty, so the message starts
            // with a space.
            eventLog.WriteEntry(Consts.CurrentUser?.UserName + " için muhasebe sisteminden " + count + " müşteri güncellendi.", EventLogEntryType.Information);
        }
    }
}

namespace SalesMax.Module.BusinessObjects.Common
{
    public static class Consts
    {
        public static User CurrentUser;
    }
}
