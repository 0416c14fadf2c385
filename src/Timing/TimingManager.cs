/*
 * A Manager that adds nothing to the base lifecycle.
 */
using DallaVo.ManagerBase;

namespace DallaVo.Timing
{
    public class TimingManager : Manager
    {
    }
}
