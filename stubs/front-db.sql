-- Stand-in for the front's own database, which the point-of-sale front program makes: the tables
-- and columns that the fix methods read or write, with no rows. Make a database from it with
--   sqlite3 entities.db < stubs/front-db.sql
CREATE TABLE [UploadQueue] ([Index] INTEGER PRIMARY KEY, [Id] TEXT, [Type] TEXT, [IsDeleted] INTEGER, [Xml] TEXT);
CREATE TABLE [Entities] ([Id] TEXT PRIMARY KEY, [Type] TEXT, [Xml] TEXT);
CREATE TABLE [FrontEntities] ([Id] TEXT PRIMARY KEY, [Type] TEXT, [Xml] TEXT);
CREATE TABLE [MenuChangeDocuments] ([Id] TEXT PRIMARY KEY);
CREATE TABLE [MenuChangeDocumentItems] ([Id] TEXT PRIMARY KEY);
CREATE TABLE [EntitiesVersion] ([MenuChangeDocumentsRevision] INTEGER, [MenuChangeDocumentsTargetDay] TEXT);
CREATE TABLE [Products] ([Id] TEXT PRIMARY KEY, [NameValue] TEXT, [Num] TEXT, [Type] TEXT);
CREATE TABLE [GroupModifiers] ([ProductId] TEXT, [ProductGroupId] TEXT);
CREATE TABLE [Users] ([Id] TEXT PRIMARY KEY, [MainRoleId] TEXT, [Deleted] INTEGER, [Pin] TEXT, [CardSlip] TEXT, [OnlyForPlugins] INTEGER, [AssignedToCurrentDepartment] INTEGER, [NameResourceId] TEXT);
CREATE TABLE [Roles] ([Id] TEXT PRIMARY KEY);
CREATE TABLE [Permissions] ([PermissionOwnerId] TEXT, [Permission] TEXT);
CREATE TABLE [Reserves] ([Id] TEXT PRIMARY KEY, [OrderId] TEXT);
