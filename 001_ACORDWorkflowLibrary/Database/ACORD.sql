-- The ACORD database (PostgreSQL): the applications that the ACORD workflow saves, and the two
-- procedures it calls, one parameter for each value it sends.
CREATE TABLE IF NOT EXISTS PolicyRequestorDetails (
    Policy_Number  varchar(50),
    TransRefGuid   varchar(50),
    FullName       varchar(160),
    FirstName      varchar(50),
    MiddleName     varchar(50),
    LastName       varchar(50),
    Initials       varchar(10),
    Title          varchar(20),
    Occupation     varchar(50),
    MarStat        varchar(30),
    Gender         varchar(20),
    BirthDate      timestamp,
    Age            integer,
    EstSalary      double precision,
    NetIncomeAmt   double precision,
    PolicyStatus   varchar(20),
    Policy_Id      varchar(50),
    Party_Id       varchar(50),
    PartyTypeCode  varchar(30),
    Holding_Id     varchar(50)
);

CREATE TABLE IF NOT EXISTS PolicyRequestorAddressDetails (
    TransRefGuid    varchar(50),
    Address_Id      varchar(50),
    AddressTypeCode varchar(30),
    AttentionLine   varchar(100),
    Line1           varchar(100),
    Line2           varchar(100),
    City            varchar(50),
    AddressState    varchar(50),
    AddressStateTC  varchar(50),
    Zip             varchar(10),
    AddressCountry  varchar(50),
    PrefAddr        varchar(10),
    Language        varchar(30)
);

CREATE OR REPLACE PROCEDURE sp_InsertIntoPolicyRequestorDetails(
    Policy_Number varchar, TransRefGuid varchar, FullName varchar, FirstName varchar, MiddleName varchar,
    LastName varchar, Initials varchar, Title varchar, Occupation varchar, MarStat varchar, Gender varchar,
    BirthDate timestamp, Age integer, EstSalary double precision, NetIncomeAmt double precision,
    PolicyStatus varchar, Policy_Id varchar, Party_Id varchar, PartyTypeCode varchar, Holding_Id varchar)
LANGUAGE sql AS $$
    INSERT INTO PolicyRequestorDetails VALUES (Policy_Number, TransRefGuid, FullName, FirstName, MiddleName,
        LastName, Initials, Title, Occupation, MarStat, Gender, BirthDate, Age, EstSalary, NetIncomeAmt,
        PolicyStatus, Policy_Id, Party_Id, PartyTypeCode, Holding_Id);
$$;

CREATE OR REPLACE PROCEDURE sp_InsertIntoPolicyRequestorAddressDetails(
    TransRefGuid varchar, Address_Id varchar, AddressTypeCode varchar, AttentionLine varchar, Line1 varchar,
    Line2 varchar, City varchar, AddressState varchar, AddressStateTC varchar, Zip varchar,
    AddressCountry varchar, PrefAddr varchar, Language varchar)
LANGUAGE sql AS $$
    INSERT INTO PolicyRequestorAddressDetails VALUES (TransRefGuid, Address_Id, AddressTypeCode, AttentionLine,
        Line1, Line2, City, AddressState, AddressStateTC, Zip, AddressCountry, PrefAddr, Language);
$$;
