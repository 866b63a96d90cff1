/*
 * Starts the client, which reads the board size and then plays.
 */
namespace _cymevio
{
    class Program
    {
        static void Main(string[] args)
        {
            Client client = new Client();
            client.Play();
        }
    }
}
