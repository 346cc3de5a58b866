// Stand-in for Sunisoft.IrisSkin, the commercial skin library that no registry serves.
// It draws no skin: the forms keep the system's look. Only what the designer calls is here.
using System.ComponentModel;

namespace Sunisoft.IrisSkin
{
    public class SkinEngine : Component
    {
    }
}
