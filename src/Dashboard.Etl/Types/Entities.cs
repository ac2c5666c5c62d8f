/*
 * Empty marker types whose class names become table names when used as EtlProcess type arguments;
 * for example, Device gives the tables Device and DeviceStage.
 */
using SyriRio.Dashboard.Core;

namespace Dashboard.Etl.Types {
    public class Officer : EtlEntity {
    }

    public class EventCategory : EtlEntity {
    }

    public class Device : EtlEntity {
    }

    public class Storage : EtlEntity {
    }

    public class DeviceCheckout : EtlEntity {
    }

    public class RecordingEvent : EtlEntity {
    }

    public class EventActivity : EtlEntity {
    }

    public class CaseItemInfo : EtlEntity {
    }

    public class BridgeCaseItemInfoRecordingEvent : EtlEntity {
    }

    public class EventCategoryBridge : EtlEntity {
    }
}
