-- First rows of the AlleFen portal's database (after db/schema.sql): the administrator admin / admin in the
-- role Administrators, the desktop modules, and the modules placed on the guest and admin skins.
INSERT INTO "AlleFenUsers" ("UserId", "UserName", "FirstName", "LastName", "Password") VALUES ('admin', 'admin', 'Quản trị', 'Hệ thống', 'admin');
INSERT INTO "AlleFenRoles" ("RoleId", "RoleName") VALUES ('Administrators', 'Administrators');
INSERT INTO "AlleFenUserRole" ("UserId", "RoleId") VALUES ('admin', 'Administrators');

INSERT INTO "AlleFenDesktopModules" ("Id", "ModuleName", "ViewControlPath") VALUES (1, 'Login', '~/Web/UI/Controls/CommonControls/login.ascx');
INSERT INTO "AlleFenDesktopModules" ("Id", "ModuleName", "ViewControlPath") VALUES (2, 'Users', '~/Web/UI/Controls/UserControls/MainControl.ascx');
INSERT INTO "AlleFenDesktopModules" ("Id", "ModuleName", "ViewControlPath") VALUES (3, 'Roles', '~/Web/UI/Controls/RoleControls/MainControl.ascx');
INSERT INTO "AlleFenDesktopModules" ("Id", "ModuleName", "ViewControlPath") VALUES (4, 'Modules', '~/Web/UI/Controls/ModuleControls/MainControl.ascx');
INSERT INTO "AlleFenDesktopModules" ("Id", "ModuleName", "ViewControlPath") VALUES (5, 'Tabs', '~/Web/UI/Controls/TabControls/MainControl.ascx');
INSERT INTO "AlleFenDesktopModules" ("Id", "ModuleName", "ViewControlPath") VALUES (6, 'Test', '~/Web/UI/Controls/Test/MainControl.ascx');

INSERT INTO "AlleFenModules" ("Id", "DesktopModuleId", "PaneName") VALUES (1, 1, 'LeftPane');
INSERT INTO "AlleFenModules" ("Id", "DesktopModuleId", "PaneName") VALUES (2, 1, 'LeftPane');
INSERT INTO "AlleFenModules" ("Id", "DesktopModuleId", "PaneName") VALUES (3, 2, 'ContentPane');
INSERT INTO "AlleFenModules" ("Id", "DesktopModuleId", "PaneName") VALUES (4, 3, 'ContentPane');
INSERT INTO "AlleFenModules" ("Id", "DesktopModuleId", "PaneName") VALUES (5, 4, 'RightPane');
INSERT INTO "AlleFenModules" ("Id", "DesktopModuleId", "PaneName") VALUES (6, 5, 'RightPane');

INSERT INTO "AlleFenTabModules" ("CommunityId", "TabId", "ModuleId", "Visibility") VALUES ('GuestPanel', -1, 1, 1);
INSERT INTO "AlleFenTabModules" ("CommunityId", "TabId", "ModuleId", "Visibility") VALUES ('AdminPanel', -1, 2, 1);
INSERT INTO "AlleFenTabModules" ("CommunityId", "TabId", "ModuleId", "Visibility") VALUES ('AdminPanel', -1, 3, 1);
INSERT INTO "AlleFenTabModules" ("CommunityId", "TabId", "ModuleId", "Visibility") VALUES ('AdminPanel', -1, 4, 1);
INSERT INTO "AlleFenTabModules" ("CommunityId", "TabId", "ModuleId", "Visibility") VALUES ('AdminPanel', -1, 5, 1);
INSERT INTO "AlleFenTabModules" ("CommunityId", "TabId", "ModuleId", "Visibility") VALUES ('AdminPanel', -1, 6, 1);
