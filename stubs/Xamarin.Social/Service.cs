// Stand-in for Xamarin.Social (posting to Facebook/Twitter): a social network is a service that the
// device cannot reach, so sharing an item always fails (the task faults); nothing is posted.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Auth;

namespace Xamarin.Social
{
    public class Item
    {
        public string Text { get; set; }
        public List<Uri> Links { get; } = new List<Uri>();
    }

    public enum ShareResult { Cancelled, Done }

    public abstract class Service
    {
        protected Service(string title) { Title = title; }
        public string Title { get; }

        public Task<ShareResult> ShareItemAsync(Item item, Account account) =>
            Task.FromException<ShareResult>(new InvalidOperationException(Title + " is not reachable from this device"));
    }
}

namespace Xamarin.Social.Services
{
    public class FacebookService : Service { public FacebookService() : base("Facebook") { } }
    public class TwitterService : Service { public TwitterService() : base("Twitter") { } }
}
