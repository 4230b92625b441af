-- Stand-in for the CMS's own accounts: the same names as stubs/users (nginx's sign-in).
insert into ZL_Group (GroupID, GroupName, CompanyGroup) values (1, '企业会员', 1), (2, '个人会员', 0) on conflict do nothing;
insert into ZL_User (UserID, UserName, GroupID) values (1001, 'company', 1), (1002, 'person', 2), (1003, 'company2', 1) on conflict do nothing;
insert into ZL_Manager (AdminID, AdminName) values (1, 'admin') on conflict do nothing;
