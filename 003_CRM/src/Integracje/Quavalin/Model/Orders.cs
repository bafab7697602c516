/*
 * Declares an internal class with no members, so it holds no data.
 */
namespace CRM.Integracje.Quavalin.Model
{
    class Orders
    {
    }
}
