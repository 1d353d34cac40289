// Stand-in for Java.Security (Mono.Android): the namespace the app imports; its base exception type.
namespace Java.Security
{
    public class GeneralSecurityException : Java.Lang.Exception { public GeneralSecurityException(string m) : base(m) { } }
}
