-- The tables of the galmerel module and of the CMS users it reads (PostgreSQL; unquoted names).
create table if not exists ZL_Group (GroupID serial primary key, GroupName varchar(50), CompanyGroup int not null default 0);
create table if not exists ZL_User (UserID serial primary key, UserName varchar(50) not null unique, GroupID int not null);
create table if not exists ZL_Manager (AdminID serial primary key, AdminName varchar(50) not null unique);
create table if not exists ZL_VJobInfo (Jid serial primary key, Jname varchar(255), Jnum int, Jadd varchar(255), Jinfo text,
  Jendtime timestamp, Jaddtime timestamp, JSclass int);
create table if not exists ZL_VideoHouse (Rid serial primary key, Rname varchar(255), ComapnyID int, RJob int, RMaxSize int,
  RMinSize int, Rusernum int, Addtime timestamp, Dredgetime timestamp, Expires int, Ristrue int);
create table if not exists ZL_VideoHouseApply (Rid serial primary key, Rname varchar(255), ComapnyID int, RJob int, RMaxSize int,
  RMinSize int, Rusernum int, Addtime timestamp, Dredgetime timestamp, Expires int, Ristrue int);
create table if not exists ZL_VideoInfo (Vid serial primary key, VidTitle varchar(255), Vinfo text, VideoUrl varchar(255),
  Uploadtime timestamp, VidClass int, ComapnyID int, UserID int, State int);
