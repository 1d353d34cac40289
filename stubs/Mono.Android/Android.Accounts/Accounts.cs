// Stand-in for Android.Accounts (Mono.Android): the namespace the app imports.
namespace Android.Accounts
{
    public class AccountManager : Java.Lang.Object { }
}
