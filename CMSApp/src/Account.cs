/*
 * Tracks stored logins in two places: Xamarin.Auth account entries under service names, and
 * UserDataHelper preference strings. The account entries cover four social networks, one "Post"
 * entry per account type, and "TechnoGym". The preference strings hold the current social user,
 * the TechnoGym user id and comma-joined user/password lists keyed "Account_" + Id. A social or
 * TechnoGym login counts only when its preference value is non-empty and at least one matching
 * account is saved, so both stores must be kept in step. Two static events let login screens
 * report social sign-in success or failure to any listeners.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Content;
using Android.App;
using Android.Runtime;
using Android.Net;
using Android.Content.PM;
using Android.Support.V4.App;

using Xamarin.Auth;
using Velrivel.CMSApi;
using MobileCMSWebservice = Velrivel.CMSApi.MobileCMSWebservice;

namespace CMSApp
{
    class Account
    {
        public static event EventHandler OnSocialLoginAuthencated;
        public static event EventHandler OnSocialLoginFailed;

        /// <summary>
        /// Invokes handlers only when at least one is attached, so raising with no subscribers does
        /// nothing instead of throwing on a null delegate.
        /// </summary>
        public static void CallEvent_OnSocialLoginAuthencated(object sender, EventArgs args) {
            if (OnSocialLoginAuthencated != null)
                OnSocialLoginAuthencated(sender, args);
        }
        public static void CallEvent_OnSocialLoginFailed(object sender, EventArgs args) {
            if (OnSocialLoginFailed != null)
                OnSocialLoginFailed(sender, args);
        }

        public static bool HasSocialLoginStored(Context context)
        {
            // The current_social_user preference is a gate: while it is empty, saved social
            // accounts are ignored and false is returned without opening the account store.
            if (string.IsNullOrEmpty(UserDataHelper.Prefs_GetString("current_social_user", string.Empty)))
                return false;

            return GetSocialAccounts(context).Count > 0;
        }

        public static bool HasPostLoginStored(Context context)
        {
            // Walks every AccountType value, so a new enum member is covered without changes here,
            // and returns at the first type that has a saved Post account.
            Array AtypeList = Enum.GetValues(typeof(MobileCMSWebservice.AccountType));

            foreach (MobileCMSWebservice.AccountType atype in AtypeList)
            {
                if (HasPostLoginStored(context, atype))
                    return true;
            }

            return false;
        }
        public static bool HasPostLoginStored(Context context, MobileCMSWebservice.AccountType accountType)
        {
            return GetPostAccounts(context, accountType).Count() > 0;
        }


        public static List<Xamarin.Auth.Account> GetSocialAccounts(Context context)
        {
            List<Xamarin.Auth.Account> sociallist = new List<Xamarin.Auth.Account>();
            // Each service is queried on a fresh AccountStore and the results are concatenated in
            // the fixed order Facebook, Twitter, GooglePlus, LinkedIn, so index 0 is not
            // necessarily the latest login.
            sociallist.AddRange(AccountStore.Create(context).FindAccountsForService("Facebook"));
            sociallist.AddRange(AccountStore.Create(context).FindAccountsForService("Twitter"));
            sociallist.AddRange(AccountStore.Create(context).FindAccountsForService("GooglePlus"));
            sociallist.AddRange(AccountStore.Create(context).FindAccountsForService("LinkedIn"));
            return sociallist;
        }

        public static void StorePostAccount(Context context, Xamarin.Auth.Account account, MobileCMSWebservice.AccountType accountType)
        {
            // The service name is the enum name prefixed with Post, e.g. AccountType.Twitter saves
            // under "PostTwitter". GetPostAccounts builds the same key, so the two must stay
            // identical.
            AccountStore.Create(context).Save(account, "Post" + accountType.ToString());
        }

        public static IEnumerable<Xamarin.Auth.Account> GetPostAccounts(Context context, MobileCMSWebservice.AccountType accountType)
        {
            return AccountStore.Create(context).FindAccountsForService("Post" + accountType.ToString());
        }

        public static Xamarin.Social.Service GetServiceFromAccountType(MobileCMSWebservice.AccountType accountType)
        {
            // Only Facebook and Twitter map to a Xamarin.Social service. Every other account type
            // yields null, which callers must handle.
            if (accountType == MobileCMSWebservice.AccountType.Facebook)
                return new Xamarin.Social.Services.FacebookService();
            else if (accountType == MobileCMSWebservice.AccountType.Twitter)
                return new Xamarin.Social.Services.TwitterService();

            return null;
        }

        public static bool IsLoggedIntoTechnoGym(Context context)
        {
            ISharedPreferences preferences = context.GetSharedPreferences(context.PackageName, FileCreationMode.Private);

            // Needs both a non-empty technogym_userid preference and at least one saved TechnoGym
            // account. If either is missing, the result is false.
            string userId = UserDataHelper.Prefs_GetString("technogym_userid", string.Empty);
            if (string.IsNullOrEmpty(userId))
                return false;

            IEnumerable<Xamarin.Auth.Account> technoGymAccounts = AccountStore.Create(context).FindAccountsForService("TechnoGym");
            if (technoGymAccounts.Count() > 0)
                return true;

            return false;
        }

        public static Xamarin.Auth.Account GetTechnoGymAccount(Context context)
        {
            ISharedPreferences preferences = context.GetSharedPreferences(context.PackageName, FileCreationMode.Private);

            string userId = UserDataHelper.Prefs_GetString("technogym_userid", string.Empty);
            // Mirrors IsLoggedIntoTechnoGym: without a user id, saved accounts are ignored. With
            // several saved accounts, the first one the store returns is used.
            if (string.IsNullOrEmpty(userId))
                return null;

            return AccountStore.Create(context).FindAccountsForService("TechnoGym").FirstOrDefault();
        }


        public static void LogOutOfTechnoGym(Context context)
        {
            AccountStore account = AccountStore.Create(context);

            IEnumerable<Xamarin.Auth.Account> technoGymAccounts = account.FindAccountsForService("TechnoGym");
            if (technoGymAccounts.Count() > 0)
            {
                foreach (Xamarin.Auth.Account technoGymAccount in technoGymAccounts)
                {
                    account.Delete(technoGymAccount, "TechnoGym");
                }
            }

            ISharedPreferences preferences = context.GetSharedPreferences(context.PackageName, FileCreationMode.Private);
            UserDataHelper.Prefs_StartEdit();
            // The user id is reset in the same logout, because both TechnoGym checks above read it
            // before looking at the account store.
            UserDataHelper.Prefs_PutString("technogym_userid", null);
            UserDataHelper.Prefs_EndEdit();
        }

        #region c_accounts

        /// <summary>
        /// Appends one pair to the list under "Account_" + Id, e.g. "ann,pw1" plus bob/pw2 becomes
        /// "ann,pw1,bob,pw2". There is no duplicate check, and neither value may contain a comma,
        /// since GetGenericAccounts splits on commas and pairs fields by position.
        /// </summary>
        public static void StoreGenericAccount(Context context, string Id, string User, string Pass)
        {
            UserDataHelper.Prefs_StartEdit();
            string lastAccounts = UserDataHelper.Prefs_GetString("Account_" + Id, string.Empty);
            if (!string.IsNullOrEmpty(lastAccounts))
                UserDataHelper.Prefs_PutString("Account_" + Id, lastAccounts + "," + User + "," + Pass);
            else
                UserDataHelper.Prefs_PutString("Account_" + Id, User + "," + Pass);
            UserDataHelper.Prefs_EndEdit();
        }

        public static List<KeyValuePair<string, string>> GetGenericAccounts(Context context, string Id)
        {
            ISharedPreferences preferences = context.GetSharedPreferences(context.PackageName, FileCreationMode.Private);
            List<string> accounts = UserDataHelper.Prefs_GetString("Account_" + Id, string.Empty).Split(',').ToList();

            List<KeyValuePair<string, string>> accountsList = new List<KeyValuePair<string, string>>();

            // An unset key reads as string.Empty, which splits into a single empty field. One
            // field or none means no complete pair, so an empty list is returned.
            if (accounts.Count <= 1)
            {
                return accountsList;
            }

            // Pairs fields by position: "ann,pw1,bob,pw2" gives (ann,pw1) and (bob,pw2). An odd
            // trailing field has no partner and is dropped.
            for (int i = 0; i + 1 < accounts.Count; i += 2)
            {
                accountsList.Add(new KeyValuePair<string, string>(accounts[i], accounts[i + 1]));
            }
            return accountsList;
        }

        public static bool CheckGenericAccount(Context context, string Id, string User, string Pass, bool UsernameIsCaseSensitive = false)
        {
            List<KeyValuePair<string, string>> accounts = GetGenericAccounts(context, Id);
            foreach (KeyValuePair<string, string> account in accounts)
            {
                // By default the user name is compared after ToLower on both sides, so "Ann"
                // matches "ann". The password is always compared exactly, and the first matching
                // pair returns true.
                if (!UsernameIsCaseSensitive)
                {
                    if (account.Key.ToLower() == User.ToLower() && account.Value == Pass)
                        return true;
                }
                else
                {
                    if (account.Key == User && account.Value == Pass)
                        return true;
                }
            }

            return false;
        }

        public static void RemoveGenericAccount(Context context, string Id, string User, bool CaseSensitive = false)
        {
            List<KeyValuePair<string, string>> accounts = GetGenericAccounts(context, Id);

            // Only the first entry with a matching user is removed because of the break, so
            // duplicates remain. With no match, the list is written back unchanged.
            for (int i = 0; i < accounts.Count; i++)
            {
                if (!CaseSensitive)
                {
                    if (accounts[i].Key.ToLower() == User.ToLower())
                    {
                        accounts.RemoveAt(i);
                        break;
                    }
                }
                else
                {
                    if (accounts[i].Key == User)
                    {
                        accounts.RemoveAt(i);
                        break;
                    }
                }
            }

            ISharedPreferences preferences = context.GetSharedPreferences(context.PackageName, FileCreationMode.Private);

            string AccountsString = string.Empty;
            // Every pair is prefixed with a comma, e.g. a remaining (bob,pw2) gives ",bob,pw2".
            // The step below drops that first comma to give "bob,pw2".
            foreach (KeyValuePair<string, string> account in accounts)
                AccountsString += "," + account.Key + "," + account.Value;

            // An empty list leaves an empty string, which is still written under the key rather
            // than removing it. GetGenericAccounts reads that as no accounts.
            if (AccountsString.Length != 0)
                AccountsString = AccountsString.Remove(0, 1);

            UserDataHelper.Prefs_StartEdit();
            UserDataHelper.Prefs_PutString("Account_" + Id, AccountsString);
            UserDataHelper.Prefs_EndEdit();
        }

        public static void ClearGenericAccounts(Context context, string Id)
        {
            ISharedPreferences preferences = context.GetSharedPreferences(context.PackageName, FileCreationMode.Private);
            UserDataHelper.Prefs_StartEdit();
            // Unlike removing the last pair, this deletes the preference key itself.
            UserDataHelper.Prefs_Remove("Account_" + Id);
            UserDataHelper.Prefs_EndEdit();
        }

        #endregion
    }
}
