namespace UnityContainerExample
{
    /// <summary>
    /// The example's own service: says one greeting.
    /// </summary>
    public class Greeter
    {
        readonly string _greeting;

        public Greeter(string greeting)
        {
            _greeting = greeting;
        }

        public string Greet()
        {
            return _greeting;
        }
    }
}
