// Przestrzeń nazw wydruków, którą importują pliki 008 (using Infra.Wydruki); żadnego jej typu te pliki nie używają.
namespace Infra.Wydruki
{
}
