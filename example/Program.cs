using System;
using BravaRio.PrairieDogBash;

class Program
{
    // show the License dialog for the product named by the first argument
    [STAThread]
    static void Main(string[] args)
    {
        Product product = args.Length > 0 ? (Product)Enum.Parse(typeof(Product), args[0]) : Product.PraireDogBash;
        Console.WriteLine(new FormAddKey(product).ShowDialog());
    }
}
