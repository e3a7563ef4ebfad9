// Stand-in for the user rights interfaces of another program's API, which can't be had: the
// host hands an IUserRights to GardeVex. Only the members that the dialog reads are here.
namespace PageroBgLinkAPI.UserRights
{
    public interface IUserRights
    {
        string UserName { get; }
        string CivicNumber { get; }
        IRole[] Roles { get; }
    }

    public interface IRole
    {
        string Id { get; }
        IProduct[] Products { get; }
    }

    public interface IProduct
    {
        string Name { get; }
        ICustomer[] Customers { get; }
    }

    public interface ICustomer
    {
        string ID { get; }
        string Info { get; }
        IBGNumber[] BGNumbers { get; }
    }

    public interface IBGNumber
    {
        string ID { get; }
        string Name { get; }
        string HCLNR { get; }
        bool IsDefault { get; }
        bool IsServiceBureauAttest { get; }
    }
}
