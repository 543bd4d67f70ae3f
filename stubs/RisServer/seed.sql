-- First data of an empty RIS database: users, the administrators group with full rights on every
-- screen of the studio, the authorization levels, the lookup levels and the procedure step statuses.
-- Keys below 1000 are seed keys; the server gives keys from 1000 on.
-- Passwords are stored as PasswordGenerator.GeneratePassword(userId, password) makes them:
-- base64 of SHA-256 over the upper-case user id followed by the password.
insert into person (person_key, last_name, first_name, gender_key) values
    (1, 'Administrator', 'System', 4),
    (2, 'Viewer', 'Studio', 4);

insert into application_user (person_key, userid, password, enabled, file_schema, last_password_change_date,
        password_never_expire, permission_level_view, sm_enabled, vue_motion_username, vue_motion_password) values
    (1, 'admin', encode(sha256(convert_to(upper('admin') || 'admin', 'UTF8')), 'base64'), 'Y', 1, now(), 'Y', 1, 'N', '', ''),
    (2, 'viewer', encode(sha256(convert_to(upper('viewer') || 'viewer', 'UTF8')), 'base64'), 'Y', 1, now(), 'Y', 1, 'N', '', '');

insert into user_group (user_group_key, name, description, workstation_lock_time, last_updated) values
    (1, 'Administrators', 'Full rights in the studio', 0, now());

insert into user_x_user_group (user_x_user_group_key, person_key, user_group_key, isdefault, isemergency) values
    (1, 1, 1, 'Y', 'N');

-- OBJ_CODE is the value of AuthLevelEnum.
insert into auth_level (auth_level_key, name, obj_code) values
    (1, 'Full', 0),
    (2, 'Denied', 1),
    (3, 'Explicitly denied', 2),
    (4, 'Read only', 3),
    (5, 'Hidden', 4),
    (6, 'Disabled', 5),
    (7, 'Admin', 6),
    (8, 'All rights', 7);

insert into auth_item (auth_item_key, name, description, auth_item_flag, active)
select nextval('auth_item_seq'), n.name || s.suffix, n.name || s.suffix, 'Y', 'Y'
from (values
    ('Studio.ConfigData.Lookups'),
    ('Studio.ConfigData.MassScreeningGroupTypes'),
    ('Studio.ConfigData.ProcedureStepStatus'),
    ('Studio.ConfigData.ProfileMaintenance'),
    ('Studio.ConfigData.SequenceValidationRules'),
    ('Studio.ConfigData.ValidationRules'),
    ('Studio.Configuration.Modalities.ModalityUpdate.Active'),
    ('Studio.Configuration.Modalities.ModalityUpdate.AllowScheduling'),
    ('Studio.Configuration.Modalities.ModalityUpdate.CloseDate'),
    ('Studio.Configuration.Modalities.ModalityUpdate.Digital'),
    ('Studio.Configuration.Modalities.ModalityUpdate.ExcludeFromSearch'),
    ('Studio.Configuration.Modalities.ModalityUpdate.OpenDate'),
    ('Studio.Configuration.Queues.Async'),
    ('Studio.Configuration.Queues.DefaultToTemplate'),
    ('Studio.Configuration.Queues.Template'),
    ('Studio.Configuration.Reporting.ReportTemplates.JumpPoints'),
    ('Studio.Configuration.Reporting.ReportTemplates.OpenForm'),
    ('Studio.DataWindows.CustomFields'),
    ('Studio.DataWindows.DWContainers'),
    ('Studio.DataWindows.DataWindows'),
    ('Studio.DataWindows.DatasetBrowser'),
    ('Studio.Editors.DistributionRulesEditor'),
    ('Studio.Editors.RISActionEditor'),
    ('Studio.Editors.RISActionEditor.Override'),
    ('Studio.Editors.RuleSetContainers'),
    ('Studio.Editors.RuleSetEditors'),
    ('Studio.Editors.ShortcutEditor'),
    ('Studio.Editors.UnqueuedEvents'),
    ('Studio.Interfacing.EventRegenerator'),
    ('Studio.Interfacing.EventRegenerator.Regenerate'),
    ('Studio.Interfacing.ImmediateFeedback'),
    ('Studio.Interfacing.ImmediateFeedback.Actions.EditMessage'),
    ('Studio.Interfacing.QueueManager'),
    ('Studio.Interfacing.QueueManager.Actions.EditEmail'),
    ('Studio.Interfacing.QueueManager.Actions.EditFax'),
    ('Studio.Interfacing.QueueManager.Actions.EditPrinter'),
    ('Studio.Interfacing.Queues'),
    ('Studio.Interfacing.R2InterfaceConfig'),
    ('Studio.Inventory.RecipeManagementScreen'),
    ('Studio.Inventory.RecipeToProcedureMap'),
    ('Studio.PhysicalSiteConfig.ModallityMaintenance'),
    ('Studio.PhysicalSiteConfig.OrgStructureMaintenance'),
    ('Studio.ProcedureStudyMap.PPSCodes'),
    ('Studio.ProcedureStudyMap.RPCodes'),
    ('Studio.ProcedureStudyMap.RPMap'),
    ('Studio.ProcedureStudyMap.SPSCodes'),
    ('Studio.ProcedureStudyMap.SPSToProcedure'),
    ('Studio.ProcedureStudyMap.SeriesEditor'),
    ('Studio.ProcedureStudyMap.StudyToProtocolRetrievalMap'),
    ('Studio.ReportingDocuments.DecisionTree'),
    ('Studio.ReportingDocuments.DocumentManager'),
    ('Studio.ReportingDocuments.VoiceCommands'),
    ('Studio.SchedulingEditors.ModalityToStudyDurationOverride'),
    ('Studio.SchedulingEditors.ModalityToStudyMap'),
    ('Studio.SchedulingEditors.ProcSelectorConfig'),
    ('Studio.SchedulingEditors.ResourceToStudyMap'),
    ('Studio.SchedulingEditors.StudyToResourceDurationModifier'),
    ('Studio.UserConfiguration.Permissions'),
    ('Studio.UserConfiguration.TranscriptionistsForRadiologist'),
    ('Studio.UserConfiguration.UserGroups'),
    ('Studio.UserConfiguration.UserMaintenance')
    ) as n(name)
cross join (values (''), ('.Open'), ('.Save'), ('.New')) as s(suffix)
order by 2;

insert into auth_assignment (auth_assignment_key, auth_item_key, auth_level_key, user_key, user_group_key)
select nextval('auth_assignment_seq'), auth_item_key, 1, 1, null from auth_item
union all
select nextval('auth_assignment_seq'), auth_item_key, 1, null, 1 from auth_item;

insert into lookup_level (lookup_level_key, description, active, last_updated) values
    (1, 'Basic', 'Y', now()),
    (2, 'Advanced', 'Y', now()),
    (3, 'Expert', 'Y', now());

insert into status (status_key, name, description, type, dicom_status, end_point, last_updated) values
    (1, 'SCHEDULED', 'Order scheduled', 'ORDER', 'SCHEDULED', 'N', now()),
    (2, 'ARRIVED', 'Patient arrived', 'ORDER', 'ARRIVED', 'N', now()),
    (3, 'COMPLETED', 'Order completed', 'ORDER', 'COMPLETED', 'Y', now()),
    (4, 'CANCELLED', 'Order cancelled', 'ORDER', 'CANCELLED', 'Y', now()),
    (5, 'SCHEDULED', 'Step scheduled', 'SPS', 'SCHEDULED', 'N', now()),
    (6, 'STARTED', 'Step in progress', 'SPS', 'STARTED', 'N', now()),
    (7, 'COMPLETED', 'Step completed', 'SPS', 'COMPLETED', 'Y', now()),
    (8, 'DISCONTINUED', 'Step discontinued', 'SPS', 'DISCONTINUED', 'Y', now()),
    (9, 'IN PROGRESS', 'Performed step in progress', 'PPS', 'IN PROGRESS', 'N', now()),
    (10, 'COMPLETED', 'Performed step completed', 'PPS', 'COMPLETED', 'Y', now()),
    (11, 'DISCONTINUED', 'Performed step discontinued', 'PPS', 'DISCONTINUED', 'Y', now());

-- What distribution rules send and where: the delivery methods, the report document type, a server printer and
-- the ordering organizations a rule can be limited to. The server adds the tables' other columns when they are
-- first used.
create table if not exists delivery_method (delivery_method_key numeric primary key, code text, description text);
insert into delivery_method values (1, 'P', 'Print'), (2, 'E', 'Email'), (3, 'F', 'Fax');
create table if not exists document_type (document_type_key numeric primary key, name text, auto_text_type_key numeric,
    report_template_type_key numeric);
insert into document_type values (1, 'DIAGNOSTIC REPORT', 1, 1);
create table if not exists printer (printer_key numeric primary key, name_in_ris text, full_path text);
insert into printer values (1, 'Reports', '\\printserver\reports');
create table if not exists ordering_organization (ordering_organization_key numeric primary key, code text, name text, active text);
insert into ordering_organization values (1, 'MSP', 'Main Street Practice', 'Y'), (2, 'NCL', 'North Clinic', 'Y');
-- The site's first organisation units and modality, the provider IDs, certification numbers and folder locations
-- units link to, the resource roles with the PROFILE object type their data window profiles hang under, and the
-- object type of data window containers. The server adds the tables' other columns when they are first used.
create table if not exists org_structure (org_structure_key numeric primary key, parent_org_structure_key numeric, code text,
    description text, display_path_name text, facility_flag text, allow_orders text, allow_protocols text, use_parent_location text);
insert into org_structure values
    (1, null, 'HOSP', 'General Hospital', '/HOSP', 'Y', 'Y', 'N', 'N'),
    (2, 1, 'RAD', 'Radiology', '/HOSP/RAD', 'N', 'Y', 'N', 'Y');
create table if not exists modality_type (modality_type_key numeric primary key, description text);
insert into modality_type values (1, 'CT'), (2, 'MR');
create table if not exists modality (modality_key numeric primary key, code text, description text, modality_type_key numeric,
    org_structure_key numeric, ae_title text, open_date timestamp, active text, allow_scheduling text, digital text,
    exclude_from_search text, exclude_from_scheduling_myview text);
insert into modality values (1, 'CT1', 'CT scanner 1', 1, 2, 'CT1', date '2020-01-01', 'Y', 'Y', 'Y', 'N', 'N');
create table if not exists provider_id_type (provider_id_type_key numeric primary key, description text);
insert into provider_id_type values (1, 'NPI'), (2, 'Provincial licence');
create table if not exists provider_id (provider_id_key numeric primary key, provider_id text, provider_id_type_key numeric);
insert into provider_id values (1, '1234567893', 1), (2, '1245319599', 1), (3, 'ON-55231', 2);
create table if not exists certification_number (certification_number_key numeric primary key, certification_number text);
insert into certification_number values (1, 'CERT-2020-01'), (2, 'CERT-2021-07');
create table if not exists patient_folder_location (patient_folder_location_key numeric primary key, description text);
insert into patient_folder_location values (1, 'Film library'), (2, 'Records room');
create table if not exists app_object_type (app_object_type_key numeric primary key, name text);
insert into app_object_type values (1, 'PROFILE'), (2, 'DWC');

-- User configuration: the start-up worklist actions a user group can have, the modality schedule groups users
-- are given (each with its default patient class), and two radiologists and two transcriptionists with their
-- resource ids.
insert into gui_action (gui_action_key, description, shell_action, system, active) values
    (1, 'Reading worklist', 'OpenWorkList', 'N', 'Y'),
    (2, 'Scheduling worklist', 'OpenWorkList', 'N', 'Y');
insert into modality_schedule_group (modality_schedule_group_key, name) values (1, 'CT group'), (2, 'MR group') on conflict do nothing;
alter table mod_sched_grp_x_pat_class add column if not exists patient_class_key numeric, add column if not exists isdefault text;
insert into mod_sched_grp_x_pat_class (mod_sched_grp_x_pat_class_key, modality_schedule_group_key, patient_class_key, isdefault)
    values (1, 1, 1, 'Y'), (2, 2, 1, 'Y') on conflict do nothing;
insert into resource_role values (1, 'RAD', 'Radiologist'), (3, 'TRANS', 'Transcriptionist') on conflict do nothing;
insert into person (person_key, last_name, first_name, gender_key) values
    (3, 'Rontgen', 'Wilhelm', 1),
    (4, 'Curie', 'Marie', 2),
    (5, 'Typist', 'Tara', 2),
    (6, 'Scribe', 'Sam', 1);
insert into resource_id (resource_id_key, person_key, resource_id, resource_role_key, org_structure_key, active, last_updated) values
    (1, 3, 'RAD001', 1, 1, 'Y', now()),
    (2, 4, 'RAD002', 1, 1, 'Y', now()),
    (3, 5, 'TRN001', 3, 1, 'Y', now()),
    (4, 6, 'TRN002', 3, 1, 'Y', now());

-- Documents: a report template and an autotext, both of the seeded document type's kind, each with its small RTF body
-- and field map as the Word screens save them (the template with a field of the standard report items and the body
-- field), a language, and one document using them.
create table if not exists report_template (report_template_key numeric primary key, name text, description text,
    report_template_type_key numeric, contents bytea, map text);
insert into report_template values (1, 'standard report', 'Standard report', 1, convert_to('{\rtf1\ansi\ansicpg1252\deff0\uc1{\fonttbl{\f0\fswiss Arial;}}{\*\template Normal.dot}{\*\userprops{\propname DWCName}\proptype30{\staticval STND_REPORT_ITEMS.dwc}}\pard\f0\fs20 Patient: {\*\bkmkstart START1}\u171?ExamInfo.txtLastName\u187?{\*\bkmkend START1}\par
Findings: {\*\bkmkstart START2}\u171?Body\u187?{\*\bkmkend START2}}', 'UTF8'), '<?xml version="1.0" encoding="utf-16"?>
<DocumentMap xmlns:xsd="http://www.w3.org/2001/XMLSchema" xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance">
  <Fields>
    <DataField>
      <Id>1</Id>
      <ParentId>0</ParentId>
      <Name>ExamInfo.txtLastName</Name>
      <DataWindow>ExamInfo</DataWindow>
      <XPathExpression>txtLastName</XPathExpression>
    </DataField>
    <InternalField>
      <Id>2</Id>
      <ParentId>0</ParentId>
      <Name>Body</Name>
    </InternalField>
  </Fields>
</DocumentMap>');
create table if not exists auto_text (auto_text_key numeric primary key, name text, description text, phonetic text,
    auto_text_type_key numeric, private text, active text);
insert into auto_text values (1, 'normal', 'Normal findings', 'normal', 1, 'N', 'Y');
insert into auto_text_document values (1, convert_to('{\rtf1\ansi\ansicpg1252\deff0\uc1{\fonttbl{\f0\fswiss Arial;}}{\*\template Normal.dot}{\*\userprops{\propname DWCName}\proptype30{\staticval STND_REPORT_ITEMS.dwc}}\pard\f0\fs20 No abnormality detected.}', 'UTF8'), '<?xml version="1.0" encoding="utf-16"?>
<DocumentMap xmlns:xsd="http://www.w3.org/2001/XMLSchema" xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance">
  <Fields />
</DocumentMap>');
create table if not exists language (language_key numeric primary key, language text);
insert into language values (1, 'English');
create table if not exists document (document_key numeric primary key, description text, document_type_key numeric,
    auto_text_key numeric, report_template_key numeric, language_key numeric, active text);
insert into document values (1, 'Standard report', 1, 1, 1, 1, 'Y');

-- Mass screening: the navigation bar of the screening worklist, the availability indicators of screening slots and the
-- reasons a no-show is recorded with.
insert into gui_nav_bar (gui_nav_bar_key, nav_bar_name, allow_in_dynamic_search, active) values (1, 'Mass screening', 'N', 'Y');
create table if not exists availability_indicator (availability_indicator_key numeric primary key, code text, description text,
    color text, default_search text);
insert into availability_indicator values (1, 'MS', 'Mass screening', 'Green', 'Y'), (2, 'MSR', 'Mass screening recall', 'Yellow', 'N');
create table if not exists status_reason (status_reason_key numeric primary key, name text, active text);
insert into status_reason values (1, 'Patient did not attend', 'Y'), (2, 'Cancelled too late', 'Y');

-- The worklist view group each seeded user group has, on the worklist a new distribution rule starts from.
create table if not exists worklist_view_group (worklist_view_group_key numeric primary key, worklist_name text, user_group_key numeric,
    layout_name text);
insert into worklist_view_group values (1, 'Exam Done WL', 1, 'Default');
