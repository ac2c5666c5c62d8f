-- Stand-in for the Dashboard source database: the relations that Program.cs reads, as plain tables.
CREATE TABLE Officers (Id int, Name text);
CREATE TABLE ETLEventCategoryView (Id int, Name text);
CREATE TABLE ETLDeviceView (Id int, Name text);
CREATE TABLE ETLStorageView (Id int, Name text);
CREATE TABLE ETLDeviceCheckoutView (Id int, Name text);
CREATE TABLE ETLRecordingEventView (Id int, Name text);
CREATE TABLE ETLRecordingEventActivityView (Id int, Name text);
CREATE TABLE ETLCaseItemInfoView (Id int, Name text);
CREATE TABLE ETLCaseItemInfoRecordingEventView (Id int, Name text);
CREATE TABLE ETLEventCategoryRecordingEventView (Id int, Name text);
