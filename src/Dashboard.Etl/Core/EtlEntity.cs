/*
 * Empty abstract base that EtlProcess requires of its type argument.
 */
namespace SyriRio.Dashboard.Core {
    public abstract class EtlEntity {
    }
}
