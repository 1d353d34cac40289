using System;
using System.Collections.Generic;
using System.Linq;
using MobileCMS_DTO;
using MobileCMS_DTO.GenericObjects;
using MobileCMS_DTO.Helpers;
using MobileCMS_DTO.Objects;
using Velrivel.CMSApi;

namespace Velrivel.Core.PCL
{
    // The user groups of the logged-in account (and of the students it looks after), which decide
    // what group-bound rooms, categories and items the user sees. Groups come from the CMS (WCF
    // GetUsersGroups); an item linked to groups (ContribConnections of type UsersGroups) is shown
    // only to members, others to everyone.
    public class UsersGroupsModel
    {
        public class AccountObject
        {
            public int ClientId { get; set; }
            public string Name { get; set; }
            public List<int> Groups { get; set; }
        }

        public class StudentObject
        {
            public int ClientId { get; set; }
            public string Name { get; set; }
            public List<int> Groups { get; set; }
        }

        public static UsersGroupsModel I { get; } = new UsersGroupsModel();

        public AccountObject AccountInfo { get; set; }
        public List<StudentObject> StudentsDataList { get; set; }

        int loginId;

        // Loads the groups of the students that the login looks after.
        public void GetLoginGroups(Action onDone, int loginId)
        {
            this.loginId = loginId;
            Load(result =>
            {
                StudentsDataList = ObjectSerializer.DeserializeObject<List<StudentObject>>(result.Students);
                onDone?.Invoke();
            });
        }

        // Loads the login's own account and groups.
        public void GetAccountInfo()
        {
            Load(result => AccountInfo = ObjectSerializer.DeserializeObject<AccountObject>(result.Account));
        }

        void Load(Action<MobileCMSServiceReference.GetUsersGroupsResult> onLoaded)
        {
            var request = new MobileCMSServiceReference.GetUsersGroupsRequest();
            Helper.ApplyWcfAppIDAndBranchID(request);
            request.ClientId = loginId;
            request.Hash = Helper.PasswordHash(loginId.ToString() + request.AppId);
            var wcf = Helper.GetWcfService();
            wcf.GetUsersGroupsCompleted += (s, e) =>
            {
                if (e.Error == null && e.Result != null)
                    onLoaded(e.Result);
            };
            wcf.GetUsersGroupsAsync(request);
        }

        HashSet<int> MemberOf()
        {
            var groups = new HashSet<int>();
            if (AccountInfo?.Groups != null)
                groups.UnionWith(AccountInfo.Groups);
            foreach (var s in StudentsDataList ?? new List<StudentObject>())
                if (s.Groups != null)
                    groups.UnionWith(s.Groups);
            return groups;
        }

        bool Visible(List<ContribConnection> connections, ContentType groupType, HashSet<int> member)
        {
            var groups = connections?.FindAll(c => c.ContentType == groupType);
            return groups == null || groups.Count == 0 || groups.Any(c => member.Contains(c.ContribId));
        }

        public List<Category> FilterGroups(List<Category> items)
        {
            var member = MemberOf();
            return items.FindAll(c => Visible(c.ContribConnections, ContentType.UsersGroups, member));
        }

        public List<ContentObject> FilterGroupsContent(List<ContentObject> items, ContentType groupType)
        {
            var member = MemberOf();
            return items.FindAll(c => Visible(c.ContribConnections, groupType, member));
        }
    }
}
