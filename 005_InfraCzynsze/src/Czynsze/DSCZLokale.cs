/*
 * Declares an empty class with only a parameterless constructor.
 */
namespace Czynsze
{
    public class DSCZLokale
    {

        public DSCZLokale()
        { 
            
        }
       

    }
}
