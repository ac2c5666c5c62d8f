-- Moves up to n rows from a staging table into its warehouse table; returns how many moved.
CREATE FUNCTION TransformStaged(tableName text, n int) RETURNS int AS $$
DECLARE moved int;
BEGIN
    EXECUTE format('WITH batch AS (DELETE FROM %1$sStage WHERE ctid IN (SELECT ctid FROM %1$sStage LIMIT %2$s) RETURNING *) INSERT INTO %1$s SELECT * FROM batch', tableName, n);
    GET DIAGNOSTICS moved = ROW_COUNT;
    RETURN moved;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION TransformOfficersDimension(n int) RETURNS int RETURN TransformStaged('Officer', n);
CREATE FUNCTION TransformEventCategoryDimension(n int) RETURNS int RETURN TransformStaged('EventCategory', n);
CREATE FUNCTION TransformDeviceDimension(n int) RETURNS int RETURN TransformStaged('Device', n);
CREATE FUNCTION TransformStorageDimension(n int) RETURNS int RETURN TransformStaged('Storage', n);
CREATE FUNCTION TransformDeviceCheckoutFact(n int) RETURNS int RETURN TransformStaged('DeviceCheckout', n);
CREATE FUNCTION TransformRecordingEventFact(n int) RETURNS int RETURN TransformStaged('RecordingEvent', n);
CREATE FUNCTION TransformEventActivityFact(n int) RETURNS int RETURN TransformStaged('EventActivity', n);
CREATE FUNCTION TransformCaseItemInfoFact(n int) RETURNS int RETURN TransformStaged('CaseItemInfo', n);
CREATE FUNCTION TransformCaseItemInfoRecordingEventBridge(n int) RETURNS int RETURN TransformStaged('BridgeCaseItemInfoRecordingEvent', n);
CREATE FUNCTION TransformEventCategoryBridge(n int) RETURNS int RETURN TransformStaged('EventCategoryBridge', n);
