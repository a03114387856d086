// Stand-in for a user row of the game's server: what the server keeps for one uid.
namespace GameServer
{
    internal class UserRecord
    {
        public string Id;
        public string Uname;
        public string Pic;
        public double Gold;
    }
}
