namespace ZenneRel.LoginServices
{
    /// <summary>
    /// A login service that, when ZenneRelService holds one, takes over logout from the application.
    /// </summary>
    public interface ILoginService
    {
        void Logout();
    }
}
