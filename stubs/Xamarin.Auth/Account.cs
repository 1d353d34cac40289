// Stand-in for Xamarin.Auth (accounts): Account and AccountStore. The store keeps accounts per
// service in a JSON file in the app's files folder on the device.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.Content;

namespace Xamarin.Auth
{
    public class Account
    {
        public Account() : this("", null) { }
        public Account(string username, IDictionary<string, string> properties)
        {
            Username = username;
            Properties = properties == null ? new Dictionary<string, string>() : new Dictionary<string, string>(properties);
        }
        public string Username { get; set; }
        public Dictionary<string, string> Properties { get; }
    }

    public class AccountStore
    {
        readonly string file;
        AccountStore(string file) { this.file = file; }

        public static AccountStore Create(Context context) => new AccountStore(Path.Combine(context.FilesDir.AbsolutePath, "xamarin.auth.accounts.json"));

        class Entry { public string Service { get; set; } public string Username { get; set; } public Dictionary<string, string> Properties { get; set; } }

        /// <summary>
        /// Accounts are kept as plain JSON text in the app's files folder, where Xamarin.Auth on
        /// Android keeps them in a password-protected Java KeyStore file.
        /// </summary>
        List<Entry> Load() => File.Exists(file) ? JsonSerializer.Deserialize<List<Entry>>(File.ReadAllText(file)) : new List<Entry>();
        void Store(List<Entry> all) { Directory.CreateDirectory(Path.GetDirectoryName(file)); File.WriteAllText(file, JsonSerializer.Serialize(all)); }

        public IEnumerable<Account> FindAccountsForService(string serviceId) =>
            Load().Where(e => e.Service == serviceId).Select(e => new Account(e.Username, e.Properties)).ToList();

        /// <summary>Saves the account for the service, replacing one of the same user name.</summary>
        public void Save(Account account, string serviceId)
        {
            var all = Load();
            all.RemoveAll(e => e.Service == serviceId && e.Username == account.Username);
            all.Add(new Entry { Service = serviceId, Username = account.Username, Properties = account.Properties });
            Store(all);
        }

        public void Delete(Account account, string serviceId)
        {
            var all = Load();
            all.RemoveAll(e => e.Service == serviceId && e.Username == account.Username);
            Store(all);
        }
    }
}
