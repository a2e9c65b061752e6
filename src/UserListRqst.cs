/*
 * Appends every uid from uidList, in order, to a UserListRequest attached to a new request tagged
 * MSG.UserList.
 */
using System.Collections.Generic;


public class UserListRqst : BaseRqst
{
    public UserListRqst(List<string> uidList) : base(protocol.MSG.UserList)
    {
        request = new protocol.Request();
        protocol.UserListRequest userListRequest = new protocol.UserListRequest();
        userListRequest.uidList.AddRange(uidList);

        request.userListRequest = userListRequest;
    }
}
