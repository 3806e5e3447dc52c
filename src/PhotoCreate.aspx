<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PhotoCreate.aspx.cs" Inherits="Partner.PhotoCreate" %>
