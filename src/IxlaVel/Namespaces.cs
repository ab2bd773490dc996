// Namespaces the scripts import that hold nothing of this game.
namespace IxlaVel.Shared
{
}

namespace IxlaVel.Shared.Items
{
}

namespace IxlaVel.Shared.Touch
{
}

namespace IxlaVel.Miscellaneous
{
}

namespace IxlaVel.Gaming.SharedComponents.CrossWord
{
}
