-- Tables of talreRen's own data engine (metadata, parameters, table cache, roles, sequences).
-- Plain SQL that SQL Server and the stand-in (stubs/SqlServer) both accept; statements end with ';'.
create table _MDTables (
    TableName nvarchar(128) not null primary key,
    Caption nvarchar(255) null,
    Description nvarchar(max) null,
    Singular nvarchar(255) null,
    Plural nvarchar(255) null,
    ViewName nvarchar(128) null,
    GridCriteria nvarchar(max) null,
    StateMachine nvarchar(max) null,
    GridAutoFetch bit null default 0,
    SumFields nvarchar(255) null
);
create table _MDFields (
    TableName nvarchar(128) not null,
    FieldName nvarchar(128) not null,
    Caption nvarchar(255) null,
    Description nvarchar(max) null,
    Required bit null default 0,
    ShowFilter bit null default 0,
    ShowColumn bit null default 0,
    DefaultValue nvarchar(255) null,
    PickList nvarchar(max) null,
    GridFormat nvarchar(50) null,
    Ordinal int null default 0,
    primary key (TableName, FieldName)
);
create table _MDParameters (
    Name nvarchar(128) not null primary key,
    Value nvarchar(max) null
);
create table _MDPCache (
    TableName nvarchar(128) not null primary key,
    Modified datetime not null
);
create table _MDSequences (
    SequenceID nvarchar(128) not null primary key,
    Value int not null default 0
);
create table REF_ESCDB_Roles (
    RoleName nvarchar(128) not null primary key
);
insert into REF_ESCDB_Roles (RoleName) values ('escdb_admin');
